using UnityEngine;
public class guanggao : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        Together.TGSDK.Initialize("YOUR_TGSDK_APP_ID");
        // 预加载广告
        Together.TGSDK.PreloadAd();
        // The advert is shown only when CouldShowAd reports one ready; otherwise Start does
        // nothing more.
        if (Together.TGSDK.CouldShowAd("YOUR_AD_SCENE_ID"))
        {
            Together.TGSDK.ShowAd("YOUR_AD_SCENE_ID");
            print("广告播放成功");
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}

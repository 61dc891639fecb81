/*
 * Moves the player from UI buttons and ends the round when it hits an object tagged dici. left and
 * right flip the sprite and push the rigidbody, jump pushes up once until the next collision,
 * Update passes Run and Jump to the animator, and FixedUpdate clamps the position to border. On
 * death it shows an ad if one is ready, removes scene objects by name, shows overpad and explodes
 * the player.
 */
using UnityEngine;
[System.Serializable]
public class MoveEdge
{
    public float minX, maxX, minY, maxY;
}
public class PlayerMove : MonoBehaviour
{
    public GameObject overpad;
    private Animator Main_Animator;//动画得一个变量
    private Transform Player;//玩家变量，用于控制转身，人物翻转
    public GameObject boom;//爆炸
    public bool Run, Jump, Idle;//Run为动画中得布尔值
    public float MoveSpeed;//移动速度
    public MoveEdge border;//移动边线
    private Rigidbody2D _rigidbody;//人物刚体
    void Awake()
    {
        _rigidbody = GetComponent<Rigidbody2D>();//人物刚体赋值
    }
    // Start is called before the first frame update
    void Start()
    {
        Together.TGSDK.Initialize("YOUR_TGSDK_APP_ID");
        // 预加载广告
        Together.TGSDK.PreloadAd();

        Player = gameObject.transform;
        Main_Animator = Player.GetComponent<Animator>();
        MoveSpeed = 5.0f;
    }
    // Update is called once per frame
    void Update()
    {
        //如果Run为真，则动画运行
        Main_Animator.SetBool("Run", Run);
        Main_Animator.SetBool("Jump", Jump);
    }

    //方向键按钮左右移动
    public void left()
    {
        Player.eulerAngles = new Vector3(0, 0, 0);
        _rigidbody.AddForce(new Vector2(-1, 0));
        Run = true;
    }
    public void right()
    {
        Player.eulerAngles = new Vector3(0, 180, 0);
        _rigidbody.AddForce(new Vector2(1, 0));
        Run = true;
    }

    //跳跃按钮跳跃
    public void jump()
    {
        // Jump stays true until any collision clears it, which blocks a second jump in mid-air.
        if (Jump == false)
        {
            _rigidbody.AddForce(Vector2.up * 30);
            Jump = true;
        }

    }
    public void stoprun()
    {
        Run = false;

    }
    void OnCollisionEnter2D(Collision2D c)
    {
        Jump = false;
        if (c.gameObject.tag == "dici")
        {
            if (Together.TGSDK.CouldShowAd("YOUR_AD_SCENE_ID"))
            {
                Together.TGSDK.ShowAd("YOUR_AD_SCENE_ID");
            }
            // These objects are found by name, so renaming any of them in the scene stops it from
            // being removed.
            Destroy(GameObject.Find("button"));
            Destroy(GameObject.Find("fenshu"));
            Destroy(GameObject.Find("EnemyController"));
            Destroy(GameObject.Find("dici"));
            if(overpad.activeSelf == false)
            {
                overpad.SetActive(true);
            }          
            Instantiate(boom, transform.position, default(Quaternion));
            Instantiate(boom, transform.position, default(Quaternion));
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Each fixed step moves the position back inside border and sets z to 0. With maxX 8, an x of
    /// 8.3 becomes 8.
    /// </summary>
    void FixedUpdate()
    {
        //控制玩家移动上下左右边界线
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, border.minX, border.maxX), Mathf.Clamp(transform.position.y, border.minY, border.maxY), 0);
    }
}

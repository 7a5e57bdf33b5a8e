/*
 * Runs a connecting notice. The text and panel fade in by 0.02 per frame, and a row of dots pulses
 * in staggered alpha waves. The text changes to a success or failure message when 结果 is set to 1
 * or 2. Once time is running, the box slides toward a fixed point while shrinking.
 */
using UnityEngine;
using UnityEngine.UI;

public class 消息框_服务器连接中 : MonoBehaviour {
    public Transform 位置;
    public SpriteRenderer[] 点;
    public SpriteRenderer 贴图;
    public Text 文本;
    public int 结果;
    private int 点索引, 帧计数, 点数;
    private float h,cr,cg,cb;
    private float 当前_x, 当前_y, 当前_z, 目标_x, 目标_y;
    private float dx, dy, ds, s, v;
    private float 相机_Size;
    private float[] A;
    private bool[] B;
    private bool 做一次, 换位;

	// Use this for initialization
	void Start () {
        相机_Size = GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize;
        v = 0.03f; s = 1f; ds = 0.5f * v;
        // The slide target is x 256 and y 40 minus the orthographic size. Each step moves 3% of
        // the starting offset and cuts scale by 0.015, so about 33–34 steps cover the path and
        // leave scale near 0.5.
        目标_x = 256; 目标_y = 40 - 相机_Size;
        当前_x = 位置.position.x; 当前_y = 位置.position.y; 当前_z = 位置.position.z;
        dx = (目标_x - 当前_x) * v; dy = (目标_y - 当前_y) * v;
        文本.color = new Color(1f, 1f, 1f, 0f);
        cr = 贴图.color.r;
        cg = 贴图.color.g;
        cb = 贴图.color.b;
        贴图.color = new Color(cr, cg, cb, 0f);
        点数 = 点.Length;
        A = new float[点数];
        B = new bool[点数];
        for (int i = 0; i < 点数; i++)
        {
            点[i].color = new Color(1f, 1f, 1f, 0f);
            // Starting phases step by 0.2 per dot, so neighbouring dots peak at different times.
            A[i] = i / 5f;
            B[i] = false;
        }


    }
	
	// Update is called once per frame
	void Update () {
        帧计数++;
        if (帧计数 == 5)
        {
            for (点索引 = 0; 点索引 < 点数; 点索引++)
            {
                if (B[点索引])
                {
                    if (A[点索引] > 0)
                    {
                        A[点索引] -= 0.08f;
                    }
                    else
                    {
                        B[点索引] = false;
                    }
                }
                else
                {
                    if (A[点索引] < 1)
                    {
                        A[点索引] += 0.08f;
                    }
                    else
                    {
                        B[点索引] = true;
                    }
                }
                // Dot alpha is multiplied by h, so the dots stay dim until the box has faded in.
                点[点索引].color = new Color(1f, 1f, 1f, A[点索引] * h);
            }
            帧计数 = 0;
            if (结果 == 1)
            {
                文本.text = "连接成功";
                结果 = 0;
            }
            else if (结果 == 2)
            {
                文本.text = "连接失败";
                结果 = 0;
            }
            // The slide starts only once, on the first 5-frame tick where timeScale is above zero.
            if (!做一次 && Time.timeScale > 0 )
            {
                换位 = true;
                做一次 = true;
            }
        }
        if (h < 1f)
        {
            h = h + 0.02f;
            文本.color = new Color(1f, 1f, 1f, h);
            贴图.color = new Color(cr, cg, cb, h / 2);
        }
        if (换位)
        {
            if(位置.position.y > 目标_y)
            {
                位置.position = new Vector3(当前_x+=dx, 当前_y+=dy, 当前_z);
                s -= ds;
                位置.localScale = new Vector3(s, s, 1f);
            }
            else
            {
                换位 = false;
            }
        }
	}
}

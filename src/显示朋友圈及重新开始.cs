/*
 * While 截图 is 0, blinks a text on and off by alpha, tinted at 系数 times its starting colour. Any
 * other value shows it fully opaque in its original colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class 显示朋友圈及重新开始 : MonoBehaviour {
    private float 渐显值 = 0;
    public Text 文本;
    private float R, G, B;
    public int 截图;
    private bool 隔帧;
    private float 渐隐值 = 1;
    public float 系数 = 1;
	// Use this for initialization
	void Start () {
        R = 文本.color.r;
        G = 文本.color.g;
        B = 文本.color.b;
    }
	
	// Update is called once per frame
	void Update () {
        // 隔帧 toggles every frame, so the fade only advances on every other frame.
        if (!隔帧)
        {
            if (截图 == 0)
            {
                // On each advancing step, alpha climbs by 0.03 until it passes 1, then falls by
                // 0.06 until it drops below 0. Both values then reset, so the next fade-in starts
                // from zero.
                if (渐隐值 == 1f)
                {
                    渐显值 = 渐显值 + 0.03f;
                    文本.color = new Color(系数 * R, 系数 * G, 系数 * B, 渐显值);
                }
                if (渐显值 > 1f)
                {
                    渐隐值 = 渐隐值 - 0.06f;
                    文本.color = new Color(系数 * R, 系数 * G, 系数 * B, 渐隐值);
                    if (渐隐值 < 0f)
                    {
                        渐隐值 = 1f;
                        渐显值 = 0f;
                    }
                }
            }
            else
            {
                文本.color = new Color(R, G, B, 1f);
            }
            隔帧 = true;
        }
        else
        {
            隔帧 = false;
        }
    }
}

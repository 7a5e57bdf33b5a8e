/*
 * Shows a red "Game Over" line with the score copied from another Text. When 截图 is 0 the line
 * repeatedly fades in and out; otherwise it stays fully opaque. Start hides the text and sets the
 * "GameOver在场" flag in PlayerPrefs, and Update does its work only on every other frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class 游戏结束显示信息 : MonoBehaviour
{

    public int 截图;  //0是真的游戏结束，否则是截图
    public Text 文本;
    public Text 游戏分数记录;
    float 淡入透明度 = 0; //文本的透明度

    /// <summary>
    /// Toggled on each Update, so the fade steps and the text refresh happen on alternate frames.
    /// </summary>
    bool 本帧已跳过 = false;  //隔一帧执行1次Update函数的内容

    public float b = 1f;//文本闪烁时的颜色调节
    float 淡出透明度 = 1f;//控制闪烁时的透明度平滑过渡

    // Use this for initialization
    void Start()
    {
        文本.color = new Color(1, 0, 0, 0);
        PlayerPrefs.SetInt("GameOver在场", 1);

        文本.text = "Game  Over" + "\n" + 游戏分数记录.text + " 分";
    }

    // Update is called once per frame
    void Update()
    {
        if (本帧已跳过 == false)
        {

            if (截图 == 0)
            {

                // This fades in only while 淡出透明度 is exactly 1, because the first fade-out step
                // moves it away from 1.
                if (淡出透明度 == 1)
                {
                    淡入透明度 = 淡入透明度 + 0.03f;
                    文本.color = new Color(b, 0, 0, 淡入透明度);
                }


                if (淡入透明度 > 1)
                {
                    淡出透明度 = 淡出透明度 - 0.06f;
                    文本.color = new Color(b, 0, 0, 淡出透明度);
                    // After fading below 0, both values reset so the cycle starts again.
                    if (淡出透明度 < 0)
                    {
                        淡出透明度 = 1;
                        淡入透明度 = 0;
                    }
                }

            }
            else //截图时文本一直显示
            {
                文本.color = new Color(1, 0, 0, 1);
            }
            // Rebuilt every processed frame so score changes appear.
            文本.text = "Game  Over" + "\n" + 游戏分数记录.text + " 分";

            本帧已跳过 = true;
        }
        else
        {
            本帧已跳过 = false;
        }


    }
}

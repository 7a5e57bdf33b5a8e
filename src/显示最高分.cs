/*
 * Shows the best score saved under the "Player Score" preference and pulses its colour. 刷新
 * replaces both the shown and the saved value with a given numeric string.
 */
using UnityEngine;
using UnityEngine.UI;

public class 显示最高分 : MonoBehaviour
{
    public Text 文字;
    private int 最高分值 = 0, 帧计数 = 0;
    private float 渐变值 = 0f, 回落值 = 1f;


    // Use this for initialization
    void Start ()
	{
        最高分值 = PlayerPrefs.GetInt("Player Score");
        GetComponent<Text>().text = "最高分：" + 最高分值.ToString();
	}
	
	// Update is called once per frame
	void Update () {
        帧计数++;
        if (帧计数 == 5)
        {
            // Every 5 frames, green rises by 0.05, moving from red toward yellow. Once it passes
            // 1, 回落值 falls by 0.075 per step until it drops below 0, and then both values reset.
            if (回落值 == 1f)
            {
                渐变值 = 渐变值 + 0.05f;
                文字.color = new Color(1f, 渐变值, 0f);
            }
            if (渐变值 > 1f)
            {
                回落值 = 回落值 - 0.075f;
                文字.color = new Color(1, 回落值, 0f);
                if (回落值 < 0f)
                {
                    回落值 = 1f;
                    渐变值 = 0f;
                }
            }
            帧计数 = 0;
        }
    }

    public void 刷新(string 分数)
    {
        文字.text = "最高分：" + 分数;
        PlayerPrefs.SetInt("Player Score", int.Parse(分数));
    }
}

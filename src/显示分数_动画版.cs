/*
 * Shows the score from a Text as sprite digits and flips each digit that changed. Every 10 frames
 * it reverses the text into ones-first order and compares it with the last reading. Changed digits
 * turn 5° per frame for 16 frames, which is 80°. Then they swap sprite and turn back over 16
 * frames, and only after that does the frame counter restart.
 */
using UnityEngine;
using UnityEngine.UI;


public class 显示分数_动画版 : MonoBehaviour
{
	public Text 游戏记录;
	public Transform 得分;
	public Transform[] 数字贴图位置;
	public SpriteRenderer[] 数字贴图;
	public Sprite[] 数字;
	public int 间距;
	private char[] 数值;
	private char[] 数值前;
	private char[] 临时;
	private bool[] 翻转;
	private int 帧计数;
	private int 旋转步数;
	private int 分数;
	private int 长度;
	private bool 正转;
	private bool 反转;
	// Use this for initialization
	void Start ()
	{
		数值 = new char[8];
		数值前 = new char[8];
		翻转 = new bool[8];
		for (int i = 1; i < 8; i++)
		{
			数字贴图[i].sprite = null;
			数字贴图位置[i].localPosition = new Vector3(-i * 间距, 0, 0);

		}
	}

	// Update is called once per frame
	void Update ()
	{
		帧计数++;
		if (帧计数 == 10)
		{
			临时 = 游戏记录.text.ToCharArray();
			长度 = 临时.Length;
			for (int i = 0; i < 长度; i++)
			{
				// Index 0 holds the ones digit, so the text "305" gives 数值 = '5', '0', '3'.
				数值[i] = 临时[长度 - 1 - i];
			}
			for (int i = 0; i < 长度; i++)
			{
				if (数值[i] != 数值前[i])
				{
					翻转[i] = true;
				}
				else
				{
					翻转[i] = false;
				}
				数值前[i] = 数值[i];
			}
			得分.localPosition = new Vector3(-140 - 间距 * (长度 - 1), 0, 0);
			正转 = true;
		}
		if (正转)
		{
			旋转步数++;
			for (int i = 0; i < 长度; i++)
			{
				if (翻转[i])
				{
					数字贴图位置[i].Rotate(0f, 5f, 0);
				}
			}
			if (旋转步数 == 16)
			{
				for (int i = 0; i < 长度; i++)
				{
					数字贴图[i].sprite = 数字[int.Parse(数值[i].ToString())];
				}
				正转 = false;
				反转 = true;
			}
		}
		if (反转)
		{
			旋转步数--;
			for (int i = 0; i < 长度; i++)
			{
				if (翻转[i])
				{
					数字贴图位置[i].Rotate(0f, -5f, 0);
				}
			}
			if (旋转步数 == 0)
			{
				帧计数 = 0;
				反转 = false;
			}
		}
	}
}

/*
 * Every 10 frames, reads the score text and sets one digit sprite per character, with the ones
 * digit in slot 0. Start blanks slots 1–7 and places them 间距 apart to the left.
 */
using UnityEngine;
using UnityEngine.UI;
public class 显示分数_图片版 : MonoBehaviour
{
	public Text 游戏记录;
	public Transform[] 数字贴图位置;
	public SpriteRenderer[] 数字贴图;
	public Sprite[] 数字;
	public int 间距;
	private char[] 数值;
	private int 帧计数;
	private int 分数;
	private int 长度;
	// Use this for initialization
	void Start ()
	{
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
			数值 = 游戏记录.text.ToCharArray();
			长度 = 数值.Length;
			for (int i = 0; i < 长度; i++)
			{
				数字贴图[i].sprite = 数字[int.Parse(数值[长度 - 1 - i].ToString())];
			}
			帧计数 = 0;
		}
	}
}

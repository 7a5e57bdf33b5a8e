/*
 * Fades a payment panel in and out for one of three 类型 values: 0 unlocks everything, 1 unlocks the
 * wingman, 2 buys a revive. Start hides the image and text and fills in the price. Update then
 * raises alpha by 0.02 per frame up to 0.9. Once 消失 is set, by a click or by PlaneMove.准备复活,
 * Update lowers alpha again and destroys the object when it drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class 付款界面 : MonoBehaviour
{
	public Object 按钮声;
	public SpriteRenderer 图片;
	public SpriteRenderer 问号;
	public Text 文字;
	public Text 僚机解锁;
	public Text 活动内容;
	public 确认付款 确认付款;
	public int 类型;
	//0为解锁全部 1为解锁僚机 2为复活提示
	public int 复活价格;
	public bool 消失;
	float a;
	int 解锁价格;
	int 复活次数;
	Color 颜色1;
	Color 颜色2;
	// Start is called before the first frame update
	void Start()
	{
		图片.color = new Color(1, 1, 1, 0);
		文字.color = new Color(1, 1, 1, 0);
		// An unset key reads 0, so the price falls back to the value on the camera's 相机抖动.
		解锁价格 = PlayerPrefs.GetInt("解锁价格");
		if (解锁价格 == 0)
		{
			解锁价格 = GameObject.Find("Main Camera").GetComponent<相机抖动>().解锁价格;
		}
		switch (类型)
		{
			//页面为解锁全部内容购买
			case 0:
				文字.text = "解锁全部内容\n" + 解锁价格.ToString() + "元" + "\n\n\n\n\n\n确定       取消";
				活动内容.text = PlayerPrefs.GetString("活动内容");
				颜色1 = 活动内容.color;
				颜色2 = 问号.color;
				break;
			//页面为解锁僚机购买
			case 1:
				文字.text = 解锁价格.ToString() + "元" + "\n\n\n\n\n\n\n确定       取消";
				活动内容.text = PlayerPrefs.GetString("活动内容");
				颜色1 = 活动内容.color;
				颜色2 = 问号.color;
				PlayerPrefs.SetInt("点过僚机付款", 1);
				break;
			//页面为复活购买
			case 2:
				活动内容.text = null;
				复活次数 = GameObject.Find("Main Camera").GetComponent<相机抖动>().复活次数;
				// The revive price doubles per revive, and the result is passed to 确认付款: counts 1,
				// 2 and 3 cost 1, 2 and 4; a count of 0 gives 0.5, which casts to 0.
				复活价格 = (int)Mathf.Pow(2, 复活次数 - 1);
				确认付款.复活价格 = 复活价格;
				文字.text = "第" + 复活次数 + "次复活" + "\n" + 复活价格 + "元" + "\n\n\n\n\n\n确定       取消";
				break;
		}

	}

	// Update is called once per frame
	void Update()
	{
		// From zero, the fade-in takes 45 frames to pass 0.9.
		if (a < .9f && !消失)
		{
			a = a + 0.02f;
			图片.color = new Color(1, 1, 1, a);
			文字.color = new Color(1, 1, 1, a);
			活动内容.color = new Color(颜色1.r, 颜色1.g, 颜色1.b, a);
			if (类型 != 2)
			{
				问号.color = new Color(颜色2.r, 颜色2.g, 颜色2.b, a);
			}
			if (类型 == 1)
			{
				僚机解锁.color = new Color(1, 1, 1, a);
			}
		}
		if (消失)
		{
			a = a - 0.02f;
			图片.color = new Color(1, 1, 1, a);
			文字.color = new Color(1, 1, 1, a);
			活动内容.color = new Color(颜色1.r, 颜色1.g, 颜色1.b, a);
			if (类型 != 2)
			{
				问号.color = new Color(颜色2.r, 颜色2.g, 颜色2.b, a);
			}
			if (类型 == 1)
			{
				僚机解锁.color = new Color(1, 1, 1, a);
			}
			if (a < 0)
			{
				Destroy(gameObject);
			}
		}
	}
	void OnMouseDown()
	{
		// Any click on the panel's collider starts the fade-out and plays the button sound.
		消失 = true;
		Instantiate(按钮声);
	}
}

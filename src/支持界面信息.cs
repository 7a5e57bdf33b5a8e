/*
 * Each frame, raises the text's white alpha by 0.02 up to about 0.9, or lowers it while a
 * PlayerPrefs flag is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class 支持界面信息 : MonoBehaviour
{
	public Text 文字;
	private float 透明度;

	void Start()
	{
		// Starts invisible, matching the alpha field's initial zero.
		文字.color = new Color(1, 1, 1, 0);
	}

	void Update()
	{
		if (PlayerPrefs.GetInt("支持信息显示过渡") == 1)
		{
			透明度 -= 0.02f;
			文字.color = new Color(1, 1, 1, 透明度);
		}
		else if (透明度 < 0.9f)
		{
			透明度 += 0.02f;
			文字.color = new Color(1, 1, 1, 透明度);
		}
	}
}

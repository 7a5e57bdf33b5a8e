/*
 * Fades a message box in, holds it, then fades it out. Alpha rises by 0.02 per frame to 1 (about
 * 50 frames), holds for 100 frames, then falls until it drops below 0, at which point 消息 is
 * destroyed. The sprite always uses half the text's alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class 消息框 : MonoBehaviour
{
	public Transform 位置;
	public Object 消息;
	public Text 文本;
	public SpriteRenderer 贴图;
	private float A;
	private float r, g, b;
	private float R, G, B;
	private int 停留计数;
	private int 阶段;
	private Color 文本颜色;
	private Color 贴图颜色;

	// Use this for initialization
	void Start()
	{
		文本颜色 = 文本.color;
		贴图颜色 = 贴图.color;
		r = 贴图颜色.r; g = 贴图颜色.g; b = 贴图颜色.b;
		R = 文本颜色.r; G = 文本颜色.g; B = 文本颜色.b;
		文本.color = new Color(R, G, B, 0f);
		贴图.color = new Color(r, g, b, 0f);
	}

	// Update is called once per frame
	void Update()
	{
		if (A < 1f && 阶段 == 0)
		{
			A = A + 0.02f;
		}
		else
		{
			if (停留计数 < 100)
			{
				阶段 = 1;
				停留计数++;
			}
			else
			{
				阶段 = 2;
			}
		}
		if (A > 0f && 阶段 == 2)
		{
			A = A - 0.02f;
		}
		if (A < 0f)
		{
			Destroy(消息);
		}
		文本.color = new Color(R, G, B, A);
		贴图.color = new Color(r, g, b, A / 2);
	}
}

/*
 * Shows a tip over a paused game. Start freezes time and zeroes every sprite and text alpha.
 * Update fades the panel in frame by frame and reveals the click target after 180 frames. A click
 * fades everything out, then restores time and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class 吸收技能提示 : MonoBehaviour {
	public SpriteRenderer 黑图;
	public SpriteRenderer 按钮;
	public SpriteRenderer[] 流星;
	public Text 文本1;
	public Text 文本2;
	private int 帧数;
	private float 透明度,按钮透明度;
	private bool 消失,显示我知道了;

	void Start () {
		// Update still runs at a time scale of zero, so every fade here counts frames, not
		// seconds.
		Time.timeScale = 0;
		黑图.color = new Color (1, 1, 1, 透明度);
		按钮.color = new Color (1, 1, 1, 透明度);
		文本1.color = new Color (1, 0, 0, 透明度);
		文本2.color = new Color (0, 0, 1, 透明度);
		for (int i = 0; i < 流星.Length; i++) {
			流星 [i].color = new Color (1, 1, 1, 透明度);
		}
	}

	void Update () {
		if (帧数 < 180) {
			帧数++;
			if (帧数 == 180) {
				显示我知道了按钮 ();
			}
		}
		if (消失 == false && 透明度 < 1) {
			// At 0.02 per frame, starting from 0, this reaches 1 after about 50 frames.
			透明度 += 0.02f;
			// Dividing by 1.2 caps the backdrop at about 0.83 alpha when 透明度 reaches 1.
			黑图.color = new Color (1, 1, 1, 透明度 / 1.2f);
			文本1.color = new Color (1, 0, 0, 透明度);
			for (int i = 0; i < 流星.Length; i++) {
				流星 [i].color = new Color (1, 1, 1, 透明度);
			}
		}
		if (消失 == true) {
			透明度 -= 0.02f;
			黑图.color = new Color (1, 1, 1, 透明度 / 1.2f);
			文本1.color = new Color (1, 0, 0, 透明度);
			按钮透明度 -= 0.02f;
			按钮.color = new Color (1, 1, 1, 按钮透明度);
			文本2.color = new Color (0, 0, 1, 按钮透明度);
			for (int i = 0; i < 流星.Length; i++) {
				流星 [i].color = new Color (1, 1, 1, 透明度);
			}
			// Time is restored only here, so the game stays paused until the main fade ends.
			if (透明度 <= 0) {
				Time.timeScale = 1;
				Destroy (gameObject);
			}
		}
		if (显示我知道了 == true && 消失 == false && 按钮透明度 < 1) {
			按钮透明度 += 0.02f;
			按钮.color = new Color (1, 1, 1, 按钮透明度);
			文本2.color = new Color (0, 0, 1, 按钮透明度);
		}
	}

	void 显示我知道了按钮 () {
		显示我知道了 = true;
		GetComponent<BoxCollider2D> ().enabled = true;
	}

	void OnMouseDown () {
		消失 = true;
	}
}

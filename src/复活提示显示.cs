/*
 * Sets this hint Text's alpha on every other frame. It is hidden unless the plane's 第一次死亡 was set
 * at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class 复活提示显示 : MonoBehaviour {
	private float 透明度=0;
	private bool 隔帧;
	public float 系数;
	private bool 按过朋友圈;
	private bool 第一次死亡;

	void Start () {
		if (!GameObject.Find ("飞机").GetComponent<PlaneMove> ().第一次死亡) {
			GetComponent<Text> ().color = new Color (1, 1, 1, 0);
		} else {
			第一次死亡 = true;
		}
	}

	void Update () {
		if (隔帧 == false) {
			if (第一次死亡) {//游戏角色第一次死亡

				if (PlayerPrefs.GetInt ("按下朋友圈") == 1) {
					GetComponent<Text> ().color = new Color (1, 1, 1, 0);
					透明度 = 0;
					按过朋友圈 = true;
				} else {
					// Set only after the stored 按下朋友圈 flag was seen as 1. Once the flag clears,
					// this fades the text in at 0.01 per update, reaching 1 after about 200
					// frames.
					if (按过朋友圈) {
						if (透明度 < 1) {
							透明度 += 0.01f;
						} else {
							按过朋友圈 = false;
						}
						GetComponent<Text> ().color = new Color (系数, 系数, 系数, 透明度);

					}
				}
			}
			隔帧 = true;
		} else {
			隔帧 = false;
		}
	}
}

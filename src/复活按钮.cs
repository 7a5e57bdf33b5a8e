/*
 * A revive button that spins in from nearly zero size and then keeps spinning slowly. A click
 * revives at once when the paid flag is 1 and the camera's revive count is 1. Otherwise it spawns
 * the payment prefab and a button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class 复活按钮 : MonoBehaviour {
	public Transform 位置;
	public Transform 阴影位置;
	private float 缩放参数 = 30;
	public Object 付款界面_复活;
	public Object 按钮声;
	private bool 隔帧;
	private int 复活次数;
	public Object 消息框_提示可免费复活一次;
	void Start () {
		位置.localScale=new Vector3 (0.11f, 0.11f, 0);
		阴影位置.localScale=new Vector3 (0.11f, 0.11f, 0);
		// The count is read once, so later changes on the camera are not seen.
		复活次数 = GameObject.Find ("Main Camera").GetComponent<相机抖动> ().复活次数;
		if (PlayerPrefs.GetInt ("已付款") == 1 && 复活次数 == 1) {
			Instantiate (消息框_提示可免费复活一次);
		}
	}

	void Update () {
		if (缩放参数 >= 10) {
			缩放参数 -= 0.5f;
			位置.Rotate (0, 0, -8.78f);
			// Scale is 100/s²: s steps from 30 down to 9.5, so scale grows from about 0.11 to
			// about 1.1 over 41 frames.
			位置.localScale = new Vector3 (100/(缩放参数*缩放参数), 100/(缩放参数*缩放参数), 0);
			阴影位置.Rotate (0, 0, -8.78f);
			阴影位置.localScale = new Vector3 (100/(缩放参数*缩放参数), 100/(缩放参数*缩放参数), 0);
		}
		if (隔帧 == false) {
			位置.Rotate (0, 0, -2);
			阴影位置.Rotate (0, 0, -2);
			隔帧 = true;
		} else {
			隔帧 = false;
		}
	}

	void OnMouseDown(){
		if (PlayerPrefs.GetInt ("已付款") == 1 && 复活次数 == 1) {//已付款，且是第一次复活，不需求付款便可复活
			GameObject.Find ("飞机").GetComponent<PlaneMove> ().准备复活 ();
		} else {//呼出付款界面
			Instantiate (付款界面_复活);
			Instantiate (按钮声);
		}
	}
}

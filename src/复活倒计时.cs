/*
 * Plays a revive countdown by frame count. There are four 60-frame segments, and the last one
 * shows the go text. Each segment shrinks the target scale from 3 to 2 and fades the text out
 * while the sound plays. At the end it calls 复活 on the object named 飞机.
 */
using UnityEngine;
using UnityEngine.UI;

public class 复活倒计时 : MonoBehaviour {
	public Transform 位置;
	public Text 文本;
	public AudioSource AS;
	public AudioClip 倒计时_开始;
	private int 帧数;
	private float 段内帧数;
	private float 亮度=1;
	void Start () {
		文本.color = new Color (0,亮度,0,1);
	}

	void Update () {
		帧数++;
		if (帧数 <= 60) {
			if (帧数 == 1) {
				AS.Play ();
			}
			if (帧数 == 60) {
				AS.Stop ();
			}
			段内帧数++; 
			// 段内帧数 is a float, so /60 is real division: scale goes from about 2.98 on the first
			// frame to 2 on the 60th, and alpha from about 0.98 to 0.
			位置.localScale = new Vector3 (3 - 段内帧数/60, 3 - 段内帧数/60, 0);
			文本.color = new Color (0, 亮度, 0, 1-段内帧数/60);
			// The reset makes the next segment restart its shrink and fade from the same values.
			if (段内帧数 == 60) {
				段内帧数 = 0;
			}
		}
		if (帧数 > 60 && 帧数 <= 120) {
			if (帧数 == 61) {
				AS.Play ();
			}
			if (帧数 == 120) {
				AS.Stop ();
			}
			段内帧数++;
			文本.text = "2";
			位置.localScale = new Vector3 (3 - 段内帧数/60, 3 - 段内帧数/60, 0);
			文本.color = new Color (亮度, 亮度/2, 0, 1-段内帧数/60);
			if (段内帧数 == 60) {
				段内帧数 = 0;
			}
		}
		if (帧数 > 120 && 帧数 <= 180) {
			if (帧数 == 121) {
				AS.Play ();
			}
			if (帧数 == 180) {
				AS.Stop ();
			}
			段内帧数++; 
			文本.text = "1";
			位置.localScale = new Vector3 (3 - 段内帧数/60, 3 - 段内帧数/60, 0);
			文本.color = new Color (亮度, 0, 0, 1-段内帧数/60);
			if (段内帧数 == 60) {
				段内帧数 = 0;
			}
		}
		if (帧数 > 180 && 帧数 <= 240) {
			if (帧数 == 181) {//倒计时结束，开始计时，复活
				AS.clip = 倒计时_开始;
				AS.Play ();
			}
			段内帧数++; 
			文本.fontSize = 50;
			文本.text = "G O!";
			位置.localScale = new Vector3 (3 - 段内帧数/60, 3 - 段内帧数/60, 0);
			文本.color = new Color (亮度, 0, 0, 1-段内帧数/60);
			if (段内帧数 == 60) {
				段内帧数 = 0;
				// This fires only at frame 240. Past that no branch matches, so the revive is
				// called once.
				GameObject.Find ("飞机").GetComponent<PlaneMove> ().复活 ();
			}
		}
	}
}

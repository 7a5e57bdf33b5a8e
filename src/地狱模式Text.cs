/*
 * Relabels this Text every frame: white once the stored score reaches 10000 or the paid flag is 1,
 * otherwise grey with an unlock hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class 地狱模式Text : MonoBehaviour {

	void Start () {

	}

	void Update () {
		if (PlayerPrefs.GetInt ("Player Score") >= 10000 || PlayerPrefs.GetInt ("已付款") == 1) {
			GetComponent<Text> ().text = "困难模式";
			GetComponent<Text> ().color = new Color (1, 1, 1, 1);
		} else {
			GetComponent<Text> ().text = "困难模式(分数破万可解锁)";
			GetComponent<Text>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
		}
	}
}

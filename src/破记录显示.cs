/*
 * Pops in a Text: k, used as both alpha and scale, rises by 0.04 per frame past 1, holds about 100
 * frames, then falls below 0 and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class 破记录显示 : MonoBehaviour {

	float i;
	float j = 1;
	float k;
	int a;

	void Start () {
		GetComponent<Text>().color = new Color (1, i, 0, k);
		transform.localScale = new Vector3 (0, 0, 0);
	}

	void Update () {
		if (k <= 1 && a == 0) {
			k += 0.04f;
		}
		if (k > 1) {
			a += 1;
		}
		if (a > 100) {
			k -= 0.04f;
		}
		if (k < 0) {
			Destroy (gameObject);
		}

		if (j == 1) {
			i += 0.2f;
			GetComponent<Text>().color = new Color (1, i, 0, k);
		}
		if (i > 1) {
			j -= 0.2f;
			GetComponent<Text>().color = new Color (1, j, 0, k);
			if (j < 0) {
				j = 1;
				i = 0;
			}
		}
		transform.localScale = new Vector3 (k, k, 0);
	}
}

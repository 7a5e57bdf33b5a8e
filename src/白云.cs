/*
 * Spawns a cloud at y 1500 and a random x, with random mirrored scale, sprite, layer and rotation,
 * then drifts it down every 0.02 s and destroys it below y -1500.
 */
using UnityEngine;

public class 白云 : MonoBehaviour {

	public Transform 位置;
	public  SpriteRenderer 贴图;
	public Sprite 白云_1;

	float a;
	float b;
	float v;
	float x;
	float y;

	void Start () {
		// Each case flips the sign of a, b or both, so the cloud may be mirrored on either axis at
		// 1–2x size.
		switch (Random.Range(1,5)) {
		case 1:
			a = Random.Range(1f,2f);
			b = Random.Range(1f,2f);
			break;
		case 2:
			a = -Random.Range(1f,2f);
			b = Random.Range(1f,2f);
			break;
		case 3:
			a = Random.Range(1f,2f);
			b = -Random.Range(1f,2f);
			break;
		case 4:
			a = -Random.Range(1f,2f);
			b = -Random.Range(1f,2f);
			break;
		}
		x = Random.Range (-360, 360);
		y = 1500;
		位置.localScale = new Vector3 (a, b, 0);
		位置.position = new Vector3 (x, y, 0);
		if (Random.Range (0, 2) == 0) {
			贴图.sprite = 白云_1;
		}
		if (Random.Range (0, 2) == 0) {
			贴图.sortingOrder = 5;
		}
		if (Random.Range (0, 2) == 0) {
			位置.rotation = Quaternion.Euler (0, 0, 90);
		}
		v = -Random.Range (2f, 4f);
		InvokeRepeating ("刷新", 0, 0.02f);
		InvokeRepeating ("销毁", 2, 0.5f);
	}
	void 刷新 () {
		位置.position = new Vector3 (x, y += v, 0);
	}
	void 销毁 () {
		if (y < -1500) {
			Destroy (gameObject);
		}
	}
}

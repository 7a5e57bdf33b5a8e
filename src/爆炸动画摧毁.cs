/*
 * Shows one explosion: picks one of three sprites or a random tilt, plays 爆炸声, grows its scale by
 * 0.2 per physics step, and destroys itself after 爆炸动画时长.
 */
using UnityEngine;

public class 爆炸动画摧毁 : MonoBehaviour {

	public Transform 位置;
	public SpriteRenderer 贴图;

	public Sprite 爆炸1;
	public Sprite 爆炸2;
	public Sprite 爆炸3;

	public Object 爆炸声;

	float a;
	public float 爆炸动画时长 = 0.2f;//配合爆炸动画时长

	void Start () {
		switch (Random.Range(1,5)) {
		case 1:
			贴图.sprite = 爆炸1;
			break;
		case 2:
			贴图.sprite = 爆炸2;
			break;
		case 3:
			贴图.sprite = 爆炸3;
			break;
		case 4:
			位置.rotation = Quaternion.Euler (0, 0, Random.Range (0, 180));
			break;
		}
		Instantiate (爆炸声);
		Destroy (gameObject, 爆炸动画时长);
	}
	void FixedUpdate () {
		a += 0.2f;
		位置.localScale = new Vector3 (a, a, 0);
	}
}

/*
 * Flies one firework shell: after Start, 刷新 runs every 0.03 s, pulsing the sprite scale and moving
 * the particle transform along its local -y by v. A 弹头 shell is rotated 180°, slows, reverses and,
 * once below a random y of 100–199, spawns one 粉色爆炸 and six 烟花 and destroys itself.
 */
using UnityEngine;

public class 烟花弹 : MonoBehaviour {
	private ParticleSystem.MainModule 粒子系统;
	public CircleCollider2D 碰撞器;

	public Object 烟花;
	public Object 粉色爆炸;

	public Transform 位置;
	public Transform 位置_粒子系统;

	public SpriteRenderer 贴图;

	public bool 弹头;

	float s;//我的大小
	float s_父;//父级大小
	float os;//子集默认大小
	float os_父;//父级默认大小
	float s1;
	float sv;
	float v;
	float rv;
	float 发射角;
	float 目标角度;
	float 爆炸位置_y;
	bool B;

	void Start () {
		os = 位置.localScale.x;
		os_父 = 位置_粒子系统.localScale.x;
		sv = 0.1f * os;
		粒子系统 = GetComponent<ParticleSystem> ().main;

		s1 = os / 1.5f;
		s = os;
		if (!弹头) {
			发射角 = Random.Range (-180, 180);
			v = 20;
			if (发射角 <= 0) {
				// The turn direction is chosen so the rotation reaches the 5–10° target the short
				// way through 0/360.
				rv = 2;
			} else {
				rv = -2;
			}
		} else {
			爆炸位置_y = Random.Range (100, 200);
			发射角 = 180;
			v = 30;
			s_父 = 6;
			位置_粒子系统.localScale = new Vector3 (s_父, s_父, s_父);
		}
		位置_粒子系统.Rotate (0, 0, 发射角);//发射后旋转
		目标角度 = Random.Range(5, 11);
		InvokeRepeating ("刷新", 0.03f, 0.03f);
	}

	void 刷新 () {

		if (!B && s > s1) {
			s -= sv;
		} else {
			B = true;
		}
		if (B && s < os) {
			s += sv;
		} else {
			B = false;
		}

		位置.localScale = new Vector3 (s, s, 1);

		if (!弹头) {
			if (v > 10) {
				v -= 1;
				粒子系统.startSpeed = -v/4;
			}
			if (位置_粒子系统.eulerAngles.z > 目标角度) {
				位置_粒子系统.Rotate (0, 0, rv);
			}
		} else {
			// v falls 30, 28, … to -10, so the Translate step flips sign and the motion reverses.
			if (v > -10) {
				v -= 2;
				粒子系统.startSpeed = -v/4;
			}
			if (s_父 < os_父) {
				s_父++;
				位置_粒子系统.localScale = new Vector3 (s_父, s_父, s_父);
			}
			if (位置.position.y < 爆炸位置_y) {
				Instantiate (粉色爆炸, 位置.position, Quaternion.identity);
				Instantiate (烟花, 位置.position, Quaternion.identity);
				Instantiate (烟花, 位置.position, Quaternion.identity);
				Instantiate (烟花, 位置.position, Quaternion.identity);
				Instantiate (烟花, 位置.position, Quaternion.identity);
				Instantiate (烟花, 位置.position, Quaternion.identity);
				Instantiate (烟花, 位置.position, Quaternion.identity);
				Destroy (gameObject);
			}
		}
		位置_粒子系统.Translate (0, -v, 0);
	}

	void OnCollisionEnter2D(Collision2D co) {
		string 碰撞物 = co.gameObject.tag;
		// Warheads stop only for 激光波 or 彩虹弹 tags, while non-warheads stop on any collision.
		if (!弹头 || (碰撞物 == "激光波" || 碰撞物 == "彩虹弹")) {
			CancelInvoke ();
			碰撞器.enabled = false;
			贴图.enabled = false;
			粒子系统.loop = false;
		}
	}
}

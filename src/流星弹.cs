/*
 * Moves a projectile along its local negative Y every 0.025 s and pulses its X scale between 0.9
 * and 1.1 of the starting scale. Each light point shrinks from scale 2 to 0 over a random 20–40
 * ticks, then jumps to a random local spot and restarts. After it hits an object tagged 边界,
 * respawned points stay collapsed so the trail dies out before removal. Any other collision except
 * 黑洞 spawns 蓝色爆炸 and destroys it at once.
 */
using UnityEngine;

public class 流星弹 : MonoBehaviour
{
	public float 速度 = 3;
	public Transform 位置;
	private float 存在时间min = 20, 存在时间max = 40;
	public Transform[] 光点位置;
	private float[] 光点速度;
	private float[] 存在时间;
	private float[] A;
	private float[] dA;
	private float F;
	private float f;
	private int 光点索引;
	private int 光点数;
	private bool 出;
	private bool 消失;
	public BoxCollider2D 碰撞器;
	public SpriteRenderer 贴图;
	public Object 蓝色爆炸;
	public bool 作为僚机子弹;

	// Use this for initialization
	void Start ()
	{
		// As a 僚机子弹, it is turned 180° so it travels the other way. It also moves ten times
		// faster, uses shorter-lived points, and takes one step forward at spawn.
		if (作为僚机子弹)
		{
			位置.Rotate(0f, 0f, 180f);
			速度 = 30;
			存在时间min = 10;
			存在时间max = 20;
			位置.Translate(0f, -速度, 0);
		}
		InvokeRepeating("移动", 0, 0.025f);
		InvokeRepeating("f数值调节", 0, 0.025f);
		Destroy(gameObject, 15);
		光点数 = 光点位置.Length;
		F = 位置.localScale.x;
		f = F;
		光点速度 = new float[光点数];
		存在时间 = new float[光点数];
		A = new float[光点数];
		dA = new float[光点数];
		for (光点索引 = 0; 光点索引 < 光点数; 光点索引++)
		{
			光点位置[光点索引].localScale = new Vector3(2f, 2f, 1f);
			光点速度[光点索引] = Random.Range(速度 / 2, 速度);
			存在时间[光点索引] = Random.Range(存在时间min, 存在时间max);
			dA[光点索引] = 1 / 存在时间[光点索引];
			A[光点索引] = 1;
		}
	}

	void 移动()
	{
		位置.Translate(0f, -速度, 0);
		位置.localScale = new Vector3(f, F, 1f);
		for (光点索引 = 0; 光点索引 < 光点数; 光点索引++)
		{
			A[光点索引] = A[光点索引] - dA[光点索引];
			光点位置[光点索引].Translate(0f, 光点速度[光点索引], 0);
			光点位置[光点索引].localScale = new Vector3(2f * A[光点索引], 2f * A[光点索引], 1f);
			if (A[光点索引] <= 0)
			{
				光点位置[光点索引].localPosition = new Vector3(Random.Range(-2f, 3f), Random.Range(-5f, 3f), 1);
				存在时间[光点索引] = Random.Range(存在时间min, 存在时间max);
				dA[光点索引] = 1f / 存在时间[光点索引];
				if (!消失)
				{
					A[光点索引] = 1;
				}
				else
				{
					A[光点索引] = 0;
				}
			}
		}
	}

	void f数值调节()
	{
		// Grows f by 0.04 per tick until it reaches 1.1·F, then shrinks it until it reaches 0.9·F.
		// With F = 1, f swings about 0.9–1.1, taking about 5 ticks each way.
		if (!出 && f < 1.1 * F)
		{
			f = f + 0.04f;
		}
		else
		{
			出 = true;
		}
		if (出 && f > 0.9 * F)
		{
			f = f - 0.04f;
		}
		else
		{
			出 = false;
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		string 碰撞物 = col.gameObject.tag;
		switch (碰撞物)
		{
			case "边界":
				消失 = true;
				碰撞器.enabled = false;
				贴图.enabled = false;
				Destroy(gameObject, 0.7f);
				break;
			case "黑洞":
				break;
			default:
				Instantiate(蓝色爆炸, 位置.position, 位置.rotation);
				Destroy(gameObject);
				break;
		}
	}
}

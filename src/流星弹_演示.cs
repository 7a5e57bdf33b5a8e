/*
 * Animates a stationary display shot on every frame. It pulses the X scale between 0.9 and 1.1 of
 * the start in 0.03 steps. Each light point fades from scale 2 to 0 over a random 50–70 frames,
 * then moves to a new random spot. The object is destroyed after 15 seconds.
 */
using UnityEngine;

public class 流星弹_演示 : MonoBehaviour
{
	public float 速度 = 3;
	public Transform 位置;
	private float 存在时间min = 50, 存在时间max = 70;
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
	public SpriteRenderer 贴图;
	// Use this for initialization
	void Start()
	{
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

	// Update is called once per frame
	void Update()
	{
		位置.localScale = new Vector3(f, F, 1f);
		for (光点索引 = 0; 光点索引 < 光点数; 光点索引++)
		{
			A[光点索引] = A[光点索引] - dA[光点索引];
			光点位置[光点索引].Translate(0f, 光点速度[光点索引], 0);
			光点位置[光点索引].localScale = new Vector3(2f * A[光点索引], 2f * A[光点索引], 1f);
			// 消失 is never set here, so each point always restarts at full size after it respawns.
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
		if (!出 && f < 1.1 * F)
		{
			f = f + 0.03f;
		}
		else
		{
			出 = true;
		}
		if (出 && f > 0.9 * F)
		{
			f = f - 0.03f;
		}
		else
		{
			出 = false;
		}
	}
}

using UnityEngine;

/// <summary>
/// Gatling gun of weapon 3: fires every 间隔 seconds while it sweeps 每发转角 degrees a shot between
/// -扰动角度 and 扰动角度; 反转 starts the sweep the other way.
/// </summary>
public class 加特林子弹 : MonoBehaviour
{
	public Object 子弹;
	public float 间隔 = 0.05f;
	public float 扰动角度 = 20;
	public float 每发转角 = 4;
	float 角度;
	float 方向;

	public void 发射(bool 反转)
	{
		方向 = 反转 ? -每发转角 : 每发转角;
		CancelInvoke("射击");
		InvokeRepeating("射击", 0, 间隔);
	}
	public void 取消()
	{
		CancelInvoke("射击");
	}
	void 射击()
	{
		if (Mathf.Abs(角度 + 方向) > 扰动角度)
		{
			方向 = -方向;
		}
		角度 += 方向;
		transform.Rotate(0, 0, 方向);
		Instantiate(子弹, transform.position, transform.rotation);
	}
}

using UnityEngine;

/// <summary>
/// One gun of the plane: 发射 fires its bullet prefab from its own position and rotation every 间隔
/// seconds until 取消.
/// </summary>
public class GunWeapon : MonoBehaviour
{
	public Object 子弹;
	public float 间隔 = 0.1f;

	public void 发射()
	{
		CancelInvoke("射击");
		InvokeRepeating("射击", 0, 间隔);
	}
	public void 取消()
	{
		CancelInvoke("射击");
	}
	void 射击()
	{
		Instantiate(子弹, transform.position, transform.rotation);
	}
}

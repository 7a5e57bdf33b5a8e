using UnityEngine;

/// <summary>
/// Shield: 启用 shows it and makes the plane immune (碰撞失效) for 3 s; it also runs at game start.
/// </summary>
public class 保护罩 : MonoBehaviour
{
	public PlaneMove 飞机;
	public SpriteRenderer 贴图;

	void Start()
	{
		启用();
	}
	public void 启用()
	{
		贴图.enabled = true;
		飞机.碰撞失效 = true;
		CancelInvoke("关闭");
		Invoke("关闭", 3);
	}
	void 关闭()
	{
		贴图.enabled = false;
		飞机.碰撞失效 = false;
	}
}

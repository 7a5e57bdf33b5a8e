using UnityEngine;

/// <summary>
/// The background: 背景暗化 dims it to half brightness and brings it back 2 s later.
/// </summary>
public class 地图1 : MonoBehaviour
{
	public SpriteRenderer 贴图;

	public void 背景暗化()
	{
		贴图.color = new Color(0.5f, 0.5f, 0.5f, 1);
		Invoke("背景恢复", 2);
	}
	void 背景恢复()
	{
		贴图.color = new Color(1, 1, 1, 1);
	}
}

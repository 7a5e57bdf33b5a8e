using UnityEngine;

/// <summary>
/// Holds settings only; nothing in this class reads them.
/// </summary>
public class 相机抖动 : MonoBehaviour
{
	public int 解锁价格;
	//PlayerPrefs中没有解锁价格时显示的价格
	public int 复活次数;
	//死亡次数，每次死亡加1，用于计算复活价格
	public bool 测试 = true;
}

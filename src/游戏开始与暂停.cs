using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start/pause button: the game is held until the first press; each press then pauses or resumes.
/// </summary>
public class 游戏开始与暂停 : MonoBehaviour
{
	public Text 游戏记录;
	public 显示最高分 显示最高分;
	public 僚机按钮 僚机按钮;
	public Object 破记录显示;
	public int 最高分;

	void Start()
	{
		最高分 = PlayerPrefs.GetInt("Player Score");
		Time.timeScale = 0;
	}
	void OnMouseDown()
	{
		if (Time.timeScale == 0)
		{
			开始();
		}
		else
		{
			Time.timeScale = 0;
			僚机按钮.暂停播放();
		}
	}
	void 开始()
	{
		Time.timeScale = 1;
		僚机按钮.继续播放();
	}
	public void 复活开始()
	{
		Time.timeScale = 1;
	}
	public void 破纪录判断()
	{
		int 分数 = int.Parse(游戏记录.text);
		if (分数 > 最高分)
		{
			最高分 = 分数;
			显示最高分.刷新(游戏记录.text);
			Instantiate(破记录显示);
		}
	}
	public void 启动游戏注册微信()
	{
		开始();
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jc.GetStatic<AndroidJavaObject>("currentActivity").Call("微信登录");
	}
}

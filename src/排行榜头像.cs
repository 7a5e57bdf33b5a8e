using UnityEngine;

/// <summary>
/// One avatar slot of the leaderboard. 头像地址 is on WeChat's image host, which cannot be reached,
/// so the slot shows the placeholder for the player's sex (1男2女).
/// </summary>
public class 排行榜头像 : MonoBehaviour
{
	public SpriteRenderer 头像;
	public Sprite 男;
	public Sprite 女;

	public void 显示头像(string 用户名, string 性别, string 头像地址)
	{
		头像.sprite = 性别 == "2" ? 女 : 男;
		头像.enabled = true;
	}
	public void 隐藏头像()
	{
		头像.enabled = false;
	}
}

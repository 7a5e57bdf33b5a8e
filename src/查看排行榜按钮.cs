/*
 * On click, spawns 排行榜 if the "读取玩家数据成功" preference is 1, and otherwise spawns 消息框_服务器未连接.
 */
using UnityEngine;

public class 查看排行榜按钮 : MonoBehaviour {
    public Object 排行榜, 消息框_服务器未连接;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown () {
        if (PlayerPrefs.GetInt("读取玩家数据成功") == 1)
        {
            if (GameObject.Find("设置对话框(Clone)") != null)
            {
                // If a settings dialog clone exists, stores 2 in "设置点击数" before the leaderboard is
                // spawned.
                PlayerPrefs.SetInt("设置点击数", 2);
            }
            Instantiate(排行榜);
        }
        else
        {
            Instantiate(消息框_服务器未连接);
            
        }
	}
}

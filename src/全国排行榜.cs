/*
 * Reads up to 500 rows from the MySQL table `player`, sorted by 最高分, on a background thread. It
 * then works out the player's own rank and shows the leaderboard ten rows per page. The worker
 * thread only fills strings, arrays and the flags 执行, 显示头像, 显示我的排名 and 显示读取失败; Update consumes
 * each flag once on the main thread and updates the UI. Start picks the connection string and
 * either starts the read or asks 连接数据库 to upload the high score first; 上传完成后读取 starts the same
 * read after that upload. After a read, the player's accumulated play time is written back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;//引入Unity3D的类
using UnityEngine.UI;
using MySql.Data.MySqlClient;//引入Mysql类
using MySql.Data;
using System.Data;
using System.Threading;

public class 全国排行榜 : MonoBehaviour
{
	MySqlConnection 数据库;
	DataSet DS;
	string 我的分数;
	string 连接参数;
	string MyRank;
	string UID;
	string NIK;
	string num;//保存序号string
	string nik;//保存昵称string
	string score;//保存分数string
	string 表名 = "player";//设置读取的表名
	int a;//计数用变量
	float j = 1;//保存透明度参数
	int b;
	int 连接状态;
	int 最大页码;
	int 页码;
	int 读取行数;
	int 累计游戏时间;
	string[] 用户名;
	string[] 头像地址;
	string[] 性别;
	float i;
	bool 动态字体 = true;
	bool 执行;
	bool 显示读取失败;
	bool 显示读取中 = true;
	bool 显示头像;
	bool 显示我的排名;
	/// <summary>
	/// True when there is only one page, or once Update has turned the right arrow green, so Update
	/// turns it green at most once.
	/// </summary>
	bool 读取不足十条;//翻页完成函数作用变量
	public 排行榜头像[] 排行榜头像;
	public Object 消息框_读取中;
	public Object 消息框_读取失败了;
	public Object 按钮声;
	public Text ConPar;
	public Text ConPar_Web;
	public Text 我的排名;
	public Text 序号;
	public Text 昵称;
	public Text 分数;
	public SpriteRenderer 箭头贴图_左;
	public SpriteRenderer 箭头贴图_右;
	public SpriteRenderer 金;
	public SpriteRenderer 银;
	public SpriteRenderer 铜;
	public Sprite 箭头红;
	public Sprite 箭头绿;
	public Transform 位置;
	public Transform 排行榜_放大头像_位置;
	public int 显示行数;
	public int 从第n行显示起;

	// Use this for initialization
	void Start()
	{
		Instantiate(按钮声);
		我的分数 = PlayerPrefs.GetInt("Player Score").ToString();

		if (PlayerPrefs.GetInt("测试模式") == 1)
		{//读取连接参数
			连接参数 = ConPar_Web.text;
		}
		else
		{
			连接参数 = ConPar.text;
		}
		排行榜_放大头像_位置.SetParent(null);
		用户名 = new string[显示行数];
		头像地址 = new string[显示行数];
		性别 = new string[显示行数];
		序号.text = null;
		昵称.text = null;
		分数.text = null;
		我的排名.text = null;
		金.enabled = false;
		银.enabled = false;
		铜.enabled = false;

		UID = PlayerPrefs.GetString("用户名");
		NIK = PlayerPrefs.GetString("昵称");
		累计游戏时间 = PlayerPrefs.GetInt("累计游戏时间");
		// Placeholder shown until 计算排名 fills MyRank and Update copies it in.
		我的排名.text = NIK + " " + 我的分数 + "\n第?名";
		if (UID != string.Empty)
		{
			if (PlayerPrefs.GetInt("最高分未上传") == 1)
			{
				GameObject.Find("连接数据库").GetComponent<连接数据库>().刷新最高分(PlayerPrefs.GetString("用户名"), PlayerPrefs.GetInt("Player Score"));
			}
			else
			{
				new Thread(读取排行榜).Start();
			}
		}
		else
		{
			显示读取失败 = true;
			Debug.LogError("用户名为空,无法读取数据");
		}

		GameObject 网站二维码 = GameObject.Find("网站二维码");
		if (网站二维码 != null)
		{
			网站二维码.GetComponent<网站水印>().排行榜在场 = true;
		}
	}
	public void 上传完成后读取()
	{
		new Thread(读取排行榜).Start();
	}
	/// <summary>
	/// Linear search of column 0 for UID over every row read, before the rows are capped at 100. A
	/// match at index 2 gives 第3名; no match leaves p equal to 行数.
	/// </summary>
	void 计算排名(int 行数)
	{
		int p;
		for (p = 0; p < 行数; p++)
		{
			if (UID == DS.Tables[0].Rows[p][0].ToString())
			{
				MyRank = NIK + " " + 我的分数 + "\n第" + (p + 1) + "名";
				break;
			}
		}
		if (p == 行数)
		{
			MyRank = NIK + " " + 我的分数 + "\n没有名次(500名之外)";

		}
		显示我的排名 = true;
	}
	public void 读取排行榜()
	{
		数据库 = new MySqlConnection(连接参数);//创建数据库连接
		try
		{
			数据库.Open();//打开数据库
			连接状态 = 1;
			Debug.Log(数据库.State);
			DS = 操作数据库("SELECT * FROM `" + 表名 + "`" + "ORDER BY 最高分 DESC LIMIT " + 500, "读取排行榜");
			读取行数 = DS.Tables[0].Rows.Count;
			计算排名(读取行数);
			// Only the first 100 rows can be paged, but the rank above covers all rows read.
			if (读取行数 > 100)
			{
				读取行数 = 100;
			}
			// Last page index: 100 rows give 99/10 = 9 (pages 0 to 9) and 7 rows give 0. With 0
			// rows, -1/10 is also 0 in integer division.
			最大页码 = (读取行数 - 1) / 10;
			if (最大页码 == 0)
			{
				读取不足十条 = true;
			}

			try
			{
				// nik, score and num start null, which string concatenation treats as empty.
				for (int i = 0; i < 显示行数; i++)
				{
					if (i < 读取行数)
					{
						string str;
						str = DS.Tables[0].Rows[i][3].ToString();//昵称
						// Names longer than five characters become their first five plus "...", so
						// a 7-character name shows 5 characters and "...".
						if (str.Length > 5)
						{
							char[] arr_str = str.ToArray();
							str = null;
							for (int t = 0; t < 5; t++)//昵称显示包括逗号的5个字
							{
								str += arr_str[t];
							}
							str += "...";
							nik += str + "\n";
						}
						else
						{
							nik += str + "\n";
						}
						score += DS.Tables[0].Rows[i][1].ToString() + "\n";
						// With 从第n行显示起 = 0, row index 0 is numbered 1.
						num += (i + 从第n行显示起 + 1) + "\n";

						用户名[i] = DS.Tables[0].Rows[i][0].ToString();
						性别[i] = DS.Tables[0].Rows[i][4].ToString();
						头像地址[i] = DS.Tables[0].Rows[i][5].ToString();
					}
				}
			}
			finally
			{
				执行 = true;
				显示读取中 = false;
				显示头像 = true;
			}

			// Parameterized update of play time for this UID; the returned DataSet is not used.
			操作数据库("UPDATE `" + 表名 + "` SET `累计游戏时间/S` = @playtime WHERE  `用户名` = @uid", "上传累计游戏时间",
				new MySqlParameter("@playtime", 累计游戏时间), new MySqlParameter("@uid", UID));
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex.Message);
			// 连接状态 stays 0 only when Open failed; a failed query sets 显示读取失败 inside 操作数据库.
			if (连接状态 == 0)
			{
				显示读取失败 = true;
			}
		}
		finally
		{
			数据库.Close();
			Debug.Log(数据库.State);
		}

	}
	/// <summary>
	/// "下一页" moves forward and any other value moves back. The arrows are recoloured even if the
	/// page did not change.
	/// </summary>
	public void 翻页(string 类型)
	{
		bool 已翻页 = false;
		// A fresh array leaves the slots past the last row null, so Update hides those avatars.
		用户名 = new string[显示行数];

		if (类型 == "下一页")
		{
			if (页码 < 最大页码)
			{
				页码++;
				已翻页 = true;
			}
		}
		else
		{
			if (页码 > 0)
			{
				页码--;
				已翻页 = true;
			}
		}
		if (页码 == 最大页码)
		{
			箭头贴图_右.sprite = 箭头红;
		}
		else
		{
			箭头贴图_右.sprite = 箭头绿;
		}
		if (页码 == 0)
		{
			箭头贴图_左.sprite = 箭头红;
		}
		else
		{
			箭头贴图_左.sprite = 箭头绿;
		}
		if (已翻页)
		{
			score = null;
			num = null;
			nik = null;
			try
			{
				// With 页码 2 and 显示行数 10, this reads rows 20 to 29 into slots 0 to 9.
				for (int i = 10 * 页码; i < 10 * 页码 + 显示行数; i++)
				{
					if (i < 读取行数)
					{
						string str;
						str = DS.Tables[0].Rows[i][3].ToString();//昵称
						if (str.Length > 5)
						{
							char[] arr_str = str.ToArray();
							str = null;
							for (int t = 0; t < 5; t++)//昵称显示包括逗号的5个字
							{
								str += arr_str[t];
							}
							str += "...";
							nik += str + "\n";
						}
						else
						{
							nik += str + "\n";
						}
						score += DS.Tables[0].Rows[i][1].ToString() + "\n";
						num += (i + 从第n行显示起 + 1) + "\n";

						用户名[i - 10 * 页码] = DS.Tables[0].Rows[i][0].ToString();
						性别[i - 10 * 页码] = DS.Tables[0].Rows[i][4].ToString();
						头像地址[i - 10 * 页码] = DS.Tables[0].Rows[i][5].ToString();
					}
					else
					{
						break;
					}
				}
			}
			finally
			{
				执行 = true;
				显示读取中 = false;
				显示头像 = true;
			}
		}
	}
	void Update()
	{
		if (执行)//显示数据结果系列函数
		{
			序号.text = num;
			昵称.text = nik;
			分数.text = score;

			GameObject 消息框 = GameObject.Find("消息框_读取中(Clone)");
			if (消息框 != null)
			{
				Destroy(消息框);
			}
			// Runs only when more than one page exists. The flag is then set so that later
			// refreshes leave the arrow colour to 翻页.
			if (!读取不足十条)//读取不足十条了无法翻页
			{
				箭头贴图_右.sprite = 箭头绿;
				读取不足十条 = true;
			}
			// Medals show only on page 0, one per row present, up to three.
			if (页码 == 0)
			{
				if (读取行数 == 1)
				{
					金.enabled = true;
				}
				if (读取行数 == 2)
				{
					金.enabled = true;
					银.enabled = true;
				}
				if (读取行数 > 2)
				{
					金.enabled = true;
					银.enabled = true;
					铜.enabled = true;
				}
			}
			else
			{
				金.enabled = false;
				银.enabled = false;
				铜.enabled = false;
			}
			执行 = false;
		}
		// The loading box appears only after 30 frames, so a read that finishes sooner never shows
		// it.
		if (显示读取中)
		{
			if (a < 30)
			{
				a++;
			}
			else
			{
				Instantiate(消息框_读取中);
				显示读取中 = false;
			}
		}
		if (显示读取失败)
		{
			Instantiate(消息框_读取失败了);
			GameObject 消息框 = GameObject.Find("消息框_读取中(Clone)");
			if (消息框 != null)
			{
				Destroy(消息框);
			}
			显示读取中 = false;
			显示读取失败 = false;
		}
		if (显示头像)
		{
			for (int i = 0; i < 显示行数; i++)
			{
				if (用户名[i] != null)
				{
					排行榜头像[i].显示头像(用户名[i], 性别[i], 头像地址[i]);
				}
				else
				{
					排行榜头像[i].隐藏头像();
				}
			}
			显示头像 = false;
		}
		if (显示我的排名)
		{
			我的排名.text = MyRank;
			显示我的排名 = false;
		}
		// Every 5 frames the green channel rises by 0.05 from 0 while j is 1, fading red to
		// yellow. Once i passes 1 (21 steps), j falls by 0.075 per step back to red. After 14
		// steps j drops below 0 and both reset.
		if (动态字体)
		{
			b++;
			if (b == 5)
			{
				if (j == 1)
				{
					i = i + 0.05f;
					我的排名.color = new Color(1, i, 0, 1);
				}
				if (i > 1)
				{
					j = j - 0.075f;
					我的排名.color = new Color(1, j, 0, 1);
					if (j < 0)
					{
						j = 1;
						i = 0;
					}
				}
				b = 0;
			}
		}
	}
	/// <summary>
	/// Runs the statement through a data adapter, so it serves both SELECT and UPDATE. It returns
	/// null when the connection is not open. On a query error it sets 显示读取失败 and returns the empty
	/// DataSet.
	/// </summary>
	DataSet 操作数据库(string 操作参数, string 操作类型, params MySqlParameter[] 参数)
	{
		if (数据库.State == ConnectionState.Open)
		{
			DataSet DS = new DataSet();
			try
			{
				MySqlDataAdapter DA = new MySqlDataAdapter(操作参数, 数据库);
				DA.SelectCommand.Parameters.AddRange(参数);
				DA.Fill(DS);
				if (操作类型 == "读取排行榜")
				{
					Debug.Log("读取排行榜成功");
				}

				if (操作类型 == "上传累计游戏时间")
				{
					Debug.Log("上传累计游戏时间成功");
				}

			}
			catch (System.Exception ex)
			{
				if (操作类型 == "读取排行榜")
				{
					Debug.LogError("读取排行榜失败");
				}
				if (操作类型 == "上传累计游戏时间")
				{
					Debug.LogError("上传累计游戏时间失败");
				}
				显示读取失败 = true;
				打印错误(ex, 操作参数);
			}
			return DS;
		}
		else
		{
			Debug.LogError("服务器未连接");
			return null;
		}
	}
	/// <summary>
	/// Checks the first 17 characters (indices 0 to 16), the length of "You have an error", which
	/// starts MySQL syntax-error messages. Those messages are logged without the query text; all
	/// others are logged with it.
	/// </summary>
	void 打印错误(System.Exception ex, string 操作参数)
	{
		string 错误开头 = null;
		string 错误信息 = ex.Message;
		char[] 错误字符 = 错误信息.ToArray();

		if (错误字符.Length > 16)
		{
			for (int i = 0; i <= 16; i++)
			{
				错误开头 += 错误字符[i];
			}
			if (错误开头 == "You have an error")
			{
				Debug.LogError("数据库:操作参数错误\n" + 错误信息);
			}
			else
			{
				Debug.LogError("数据库:" + 操作参数 + "\n" + 错误信息);
			}
		}
		else
		{
			Debug.LogError("数据库:" + 操作参数 + "\n" + 错误信息);
		}
	}
}

/*
 * Creates random test accounts in a MySQL player table and deletes them again, driven by key
 * presses. Left Alt + Return fills six parallel arrays with 插入数 random rows on the main thread,
 * then a background thread sends them as one multi-row INSERT. 执行 blocks further inserts until
 * that thread finishes, whether it succeeds or fails. Left Alt + D starts a thread that deletes
 * every row marked by the two random gender values. Both threads share the 数据库 field, and 操作数据库
 * needs it already open.
 */
using System;
using System.Linq;
using System.Data;
using UnityEngine;
using MySql.Data.MySqlClient;
using System.Threading;
using UnityEngine.UI;

public class 随机注册用户 : MonoBehaviour
{
	MySqlConnection 数据库;
	public int 长度;
	public int 插入数;
	public Text ConPar;
	char[] 字符;
	string 连接参数;
	string 常用汉字 = @"的一了是我不在人们有来他这上着个地到大里说就去子得也和那要下看天时过出小么起你都把好还多没为又可家学只以主会样年想生同老中十从自面前头道它后然走很像见两用她国动进成回什边作对开而己些现山民候经发工向事命给长水几义三声于高手知理眼志点心战二问但身方实吃做叫当住听革打呢真全才四已所敌之最光产情路分总条白话东席次亲如被花口放儿常气五第使写军吧文运再果怎定许快明行因别飞外树物活部门无往船望新带队先力完却站代员机更九您每风级跟笑啊孩万少直意夜比阶连车重便斗马哪化太指变社似士者干石满日决百原拿群究各六本思解立河村八难早论吗根共让相研今其书坐接应关信觉步反处记将千找争领或师结块跑谁草越字加脚紧爱等习阵怕月青半火法题建赶位唱海七女任件感准张团屋离色脸片科倒睛利世刚且由送切星导晚表够整认响雪流未场该并底深刻平伟忙提确近亮轻讲农古黑告界拉名呀土清阳照办史改历转画造嘴此治北必服雨穿内识验传业菜爬睡兴形量咱观苦体众通冲合破友度术饭公旁房极南枪读沙岁线野坚空收算至政城劳落钱特围弟胜教热展包歌类渐强数乡呼性音答哥际旧神座章帮啦受系令跳非何牛取入岸敢掉忽种装顶急林停息句区衣般报叶压慢叔背细";
	string UID;
	string NIK;
	string SEX;
	string URL;
	string[] 用户名;
	string[] 最高分;
	string[] 解锁状态;
	string[] 昵称;
	string[] 性别;
	string[] 头像地址;
	string 表名="player";
	int HiScore;
	int 已付款;
	bool 执行=true;
	void Start ()
	{
		连接参数 = ConPar.text;
	}
	void Update ()
	{
		if (Input.GetKey (KeyCode.LeftAlt)) {
			if (Input.GetKeyDown (KeyCode.Return)&&执行) {
				// The arrays are filled before the thread starts, so 注册用户 reads complete data.
				随机生成用户 ();
				new Thread (注册用户).Start ();
				执行 = false;
			}
			if (Input.GetKeyDown (KeyCode.D)) {
				new Thread (删除随机用户).Start ();
			}

		}
	}
	void 删除随机用户(){
		数据库 = new MySqlConnection (连接参数);
		try {
			数据库.Open ();
			Debug.Log (数据库.State);
			// Only rows whose 性别 is one of the two random-only values are deleted, so real players
			// stay. 操作数据库 closes the connection on this path.
			操作数据库 ("DELETE FROM "+表名+" WHERE 性别 = '随机男' OR 性别 = '随机女'", "删除随机用户");
		} catch (Exception e) {
			Debug.Log (e.Message);
		}

	}
	void 注册用户 ()
	{
		数据库 = new MySqlConnection (连接参数);
		try {
			数据库.Open ();
			Debug.Log (数据库.State);
			string 操作参数="INSERT INTO `"+表名+"` (`用户名`, `最高分`, `解锁状态`, `昵称`, `性别`, `头像地址`) VALUES";
			// The first tuple has no leading comma. For example, 插入数 = 3 gives (...),(...),(...)
			// after VALUES.
			for (int i = 0; i < 插入数; i++) {
				if (i == 0) {
					操作参数 += "('" + 用户名 [i] + "', '" + 最高分 [i] + "', '" + 解锁状态 [i] + "', '" + 昵称 [i] + "', '" + 性别 [i] + "', '" + 头像地址 [i] + "')";
				} else {
					操作参数 += ",('" + 用户名 [i] + "', '" + 最高分 [i] + "', '" + 解锁状态 [i] + "', '" + 昵称 [i] + "', '" + 性别 [i] + "', '" + 头像地址 [i] + "')";
				}
			}
			操作数据库 (操作参数, "注册新用户");
			数据库.Close ();
			Debug.Log (数据库.State);
			// 执行 is reset on success and on exception alike, so a failed insert does not lock out
			// later attempts.
			执行 = true;
		} catch (Exception e) {
			Debug.Log (e.Message);
			执行 = true;
		}
	}
	void 随机生成用户 ()
	{
		用户名 = new string[插入数];
		最高分 = new string[插入数];
		解锁状态 = new string[插入数];
		昵称 = new string[插入数];
		性别 = new string[插入数];
		头像地址 = new string[插入数];
		for (int j = 0; j < 插入数; j++) {
			UID = null;
			NIK = null;
			字符 = new char[长度];
			for (int i = 0; i < 长度; i++) {
				// With int bounds the maximum is exclusive, so this picks 0 to 2, and the ranges
				// below yield '0'–'9', 'A'–'Z' or 'a'–'z'. For example, 长度 = 5 could give
				// wx_a7Kq2.
				switch (UnityEngine.Random.Range (0, 3)) {
				case 0:
					字符 [i] = (char)UnityEngine.Random.Range (48, 58);
					break;
				case 1:
					字符 [i] = (char)UnityEngine.Random.Range (65, 91);
					break;
				case 2:
					字符 [i] = (char)UnityEngine.Random.Range (97, 123);
					break;
				}
				UID += 字符 [i];
			}
			UID = "wx_" + UID;
			// Nicknames are 1 to 7 characters drawn from 常用汉字.
			int 昵称长度 = UnityEngine.Random.Range (1, 8);
			字符 = 常用汉字.ToArray ();
			for (int i = 0; i < 昵称长度; i++) {
				NIK += 字符 [UnityEngine.Random.Range (0, 字符.Length)];
			}
			// The score is 0 to 29999, and 已付款 is 0 or 1.
			HiScore = UnityEngine.Random.Range (0, 30000);
			已付款 = UnityEngine.Random.Range (0, 2);
			URL = "http://thirdwx.qlogo.cn/mmopen/vi_32/Q0j4TwGTfTLcaOicWCJXYmWfOkEiaKTavQ52VnbRibWO398UMNSAaFj7qL3dXKlWr62NhW86k2afoiaZIgIEfvcHBg/132";
			if (UnityEngine.Random.Range (0, 2) == 0) {
				SEX = "随机男";
			} else {
				SEX = "随机女";
			}
			用户名 [j] = UID;
			最高分 [j] = HiScore.ToString ();
			解锁状态 [j] = 已付款.ToString ();
			昵称 [j] = NIK;
			性别 [j] = SEX;
			头像地址 [j] = URL;
		}
	}
	/// <summary>
	/// Runs any statement through a data adapter's Fill and returns the resulting DataSet, or null
	/// when the connection is not open. Only the delete path closes the connection here.
	/// </summary>
	DataSet 操作数据库 (string 操作参数, string 操作类型)
	{
		if (数据库.State == ConnectionState.Open) {
			DataSet 数据集 = new DataSet ();
			try {
				MySqlDataAdapter 适配器 = new MySqlDataAdapter (操作参数, 数据库);
				适配器.Fill (数据集);
				if (操作类型 == "注册新用户") {
					Debug.Log ("成功插入" + 插入数 + "个随机用户");
				}
				if (操作类型 == "删除随机用户") {
					Debug.Log ("删除随机用户成功");
				}

			} catch (Exception ex) {
				if (操作类型 == "注册新用户") {
					Debug.Log ("注册新用户失败");
				}
				if (操作类型 == "删除随机用户") {
					Debug.Log ("删除随机用户失败");
				}
				打印错误 (ex, 操作参数);
			} finally {
				if (操作类型 == "删除随机用户") {
					数据库.Close ();
					Debug.Log (数据库.State);
				}
			}
			return 数据集;
		} else {
			Debug.LogError ("服务器未连接");
			return null;
		}
	}
	void 打印错误 (Exception ex, string 操作参数)
	{
		string 错误开头 = null;
		string 错误信息 = ex.Message;
		char[] 错误字符 = 错误信息.ToArray ();
		// Indices 0 to 16 take 17 characters, exactly the length of "You have an error". Messages
		// of 16 characters or fewer skip the comparison.
		if (错误字符.Length > 16) {
			for (int i = 0; i <= 16; i++) {
				错误开头 += 错误字符 [i];
			}
			if (错误开头 == "You have an error") {
				Debug.LogError ("数据库:操作参数错误\n" + 错误信息);
			} else {
				Debug.LogError ("数据库:" + 操作参数 + "\n" + 错误信息);
			}
		} else {
			Debug.LogError ("数据库:" + 操作参数 + "\n" + 错误信息);
		}
	}

}

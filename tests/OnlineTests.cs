/*
 * Runs the online scripts against a real MariaDB reached through Scene.连接参数, mixing game commands
 * with direct SQL that seeds and reads the player table. xUnit makes a new instance per test, so
 * id is unique per test, and Dispose removes every row whose 用户名 starts with it, including the
 * id_suffix players some tests add. Console output is captured into log so Logged can wait for
 * lines the game prints. Server results arrive after an unknown number of frames, so assertions
 * wait through Until, while Busy and the ConPar texts steer which server and timeout the game
 * uses.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MySql.Data.MySqlClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The online scripts against the real MariaDB. Each test makes its players under its own id and removes them.</summary>
public class OnlineTests : IDisposable
{
	readonly string id = "test_" + Guid.NewGuid().ToString("N");
	readonly System.IO.StringWriter log = new();
	public OnlineTests() => Console.SetOut(log);
	/// <summary>
	/// A prefix match through LEFT and CHAR_LENGTH instead of LIKE, so the underscores in id and
	/// its suffixes are plain characters, not wildcards.
	/// </summary>
	public void Dispose() => Sql("DELETE FROM player WHERE LEFT(用户名, CHAR_LENGTH(@p0)) = @p0", id);

	static object Sql(string sql, params object[] args)
	{
		using var c = new MySqlConnection(Scene.连接参数);
		c.Open();
		using var cmd = new MySqlCommand(sql, c);
		for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
		return cmd.ExecuteScalar();
	}
	/// <summary>
	/// Returns the whole row in table column order, or null if the user is absent; tests read 1 as
	/// best score, 2 paid state, 3 nickname, 4 sex, 5 avatar URL, and compare 6 with 玩出最高分用时 and 7
	/// with 累计游戏时间.
	/// </summary>
	static object[] Row(string uid)
	{
		using var c = new MySqlConnection(Scene.连接参数);
		c.Open();
		using var cmd = new MySqlCommand("SELECT * FROM player WHERE 用户名 = @u", c);
		cmd.Parameters.AddWithValue("@u", uid);
		using var r = cmd.ExecuteReader();
		if (!r.Read()) return null;
		var row = new object[r.FieldCount];
		r.GetValues(row);
		return row;
	}
	static void Player(string uid, int score, int paid, string nick, string sex, int total = 0) =>
		Sql("INSERT INTO player (用户名, 最高分, 解锁状态, 昵称, 性别, 头像地址, `累计游戏时间/S`) VALUES (@p0, @p1, @p2, @p3, @p4, 'http://x/old.png', @p5)",
			uid, score, paid, nick, sex, total);

	/// <summary>Runs frames until the condition holds (true) or about 10 s pass (false).</summary>
	static bool Until(Func<bool> ok)
	{
		// The 10 s limit is wall-clock time, not frames, and the 10 ms sleep per frame leaves the
		// server time to answer.
		var clock = Stopwatch.StartNew();
		while (!ok())
		{
			if (clock.Elapsed.TotalSeconds > 10) return false;
			Run("frames 1");
			Thread.Sleep(10);
		}
		return true;
	}
	/// <summary>Runs frames until the game has printed the line (true) or about 10 s pass (false).</summary>
	bool Logged(string line) => Until(() => { lock (Console.Out) return log.ToString().Contains(line); });
	/// <summary>Another session holds the player table while body runs; the game's queries give up after 1 s.</summary>
	static void Busy(Action body)
	{
		// Test mode reads ConPar_Web, the rest ConPar: both point at the server.
		static void Point(string 参数) { foreach (var name in new[] { "ConPar", "ConPar_Web" }) Run($"text {name} {参数}"); }
		// A separate session takes a WRITE lock on player, so the game's statements on that table
		// wait, and with Default Command Timeout=1 they fail after about a second.
		using var c = new MySqlConnection(Scene.连接参数);
		c.Open();
		new MySqlCommand("LOCK TABLES player WRITE", c).ExecuteNonQuery();
		Point(Scene.连接参数 + ";Default Command Timeout=1");
		// finally unlocks and restores the normal connection strings even when body throws, so
		// later steps and Dispose's DELETE are not blocked.
		try { body(); }
		finally
		{
			new MySqlCommand("UNLOCK TABLES", c).ExecuteNonQuery();
			Point(Scene.连接参数);
		}
	}
	static int Pref(string key) => PlayerPrefs.GetInt(key);
	static string Text(string name) => Get<Text>(name).text;
	static string Sprite(string name) => Get<SpriteRenderer>(name).sprite.name;
	static bool Shown(string name) => Get<SpriteRenderer>(name).enabled;
	static void Login(string uid, string nick = "小明", string sex = "1", string url = "http://x/a.png") => Run($"login {uid} {nick} {sex} {url}");
	static void LoggedIn() => Assert.True(Until(() => Pref("读取玩家数据成功") == 1), "player data not read");
	/// <summary>
	/// The board counts as read once 我的排名 has lost its '?' placeholder and 序号 is filled.
	/// </summary>
	static void OpenBoard() { Run("click -300 390"); Assert.True(Until(() => !Text("我的排名").Contains('?') && Text("序号") != ""), "board not read"); }
	/// <summary>Starts a game in test mode (the plane's collider on), scores and dies to an enemy.</summary>
	static void DieWith(int score)
	{
		Run("test-mode");
		Run("frames 300");
		Die(score);
		Assert.Equal(1, Pref("最高分未上传"));
	}

	[Fact]
	public void Login_button_asks_the_activity_for_WeChat_login_or_reports_no_network()
	{
		New();
		Run("click -300 490");
		// The first click is online and the second offline; the fake activity must record exactly
		// these two calls in that order.
		Run("net off");
		Run("click -300 490");
		Assert.Equal(new[] { "微信登录()", "网络不可用()" }, AndroidJavaObject.Calls());
	}

	[Fact]
	public void Login_of_a_new_player_registers_them_and_shows_the_connected_box()
	{
		New();
		Login(id, "小明", "1", "http://x/a.png");
		LoggedIn();
		Assert.Equal(1, Pref("新用户已注册"));
		Assert.Equal(1, Count("消息框_服务器连接成功(Clone)"));
		Assert.Equal(new object[] { id, 0, 0, "小明", "1", "http://x/a.png", 0, 0 }, Row(id));
	}

	[Fact]
	public void Best_score_of_a_death_is_uploaded_with_play_times_when_the_leaderboard_opens()
	{
		New();
		Login(id, "小明");
		LoggedIn();
		DieWith(777);
		Run("click -300 390");
		// Opening the board triggers the upload; it is done once the flag clears and my rank
		// shows.
		Assert.True(Until(() => Pref("最高分未上传") == 0 && !Text("我的排名").Contains('?')), "not uploaded");
		var row = Row(id);
		Assert.Equal((777, "小明"), ((int)row[1], (string)row[3]));
		Assert.True(Pref("玩出最高分用时") > 0 && Pref("累计游戏时间") > 0);
		Assert.Equal((Pref("玩出最高分用时"), Pref("累计游戏时间")), ((int)row[6], (int)row[7]));
		Assert.StartsWith("小明 777\n第", Text("我的排名"));
	}

	[Fact]
	public void Leaderboard_lists_the_top_players_with_cut_nicknames_medals_avatars_and_my_rank()
	{
		New();
		// Scores sit at the top of the int range; a six-character nickname is cut to five plus
		// "...", a five-character one stays whole, and sex 1 and 2 pick the 男 and 女 avatar
		// sprites.
		Player(id + "_top", 2000000000, 0, "一二三四五六", "1");
		Player(id, 1999999999, 0, "五个字昵称", "2");
		Login(id, "五个字昵称", "2");
		LoggedIn();
		OpenBoard();
		Assert.Equal("五个字昵称 1999999999\n第2名", Text("我的排名"));
		Assert.StartsWith("1\n2\n", Text("序号"));
		Assert.StartsWith("一二三四五...\n五个字昵称\n", Text("昵称"));
		Assert.StartsWith("2000000000\n1999999999\n", Text("分数"));
		Assert.True(Shown("金"));
		Assert.Equal(("男", "女"), (Sprite("头像0"), Sprite("头像1")));
		Assert.True(Shown("头像0") && Shown("头像1"));
	}

	// Alt+D deletes every random player, 性别 随机男/随机女.
	[Fact]
	public void Alt_Enter_inserts_random_players_and_Alt_D_deletes_them()
	{
		// Alt+Enter must add 20 random players, counted relative to before, each with a 用户名 of wx_
		// and 8 letters or digits.
		const string random = "FROM player WHERE 性别 IN ('随机男', '随机女')";
		New();
		try
		{
			long before = Convert.ToInt64(Sql("SELECT COUNT(*) " + random));
			Run("key LeftAlt+Return 5");
			Assert.True(Until(() => Convert.ToInt64(Sql("SELECT COUNT(*) " + random)) == before + 20), "not inserted");
			Assert.Equal(0L, Convert.ToInt64(Sql("SELECT COUNT(*) " + random + " AND 用户名 NOT REGEXP '^wx_[A-Za-z0-9]{8}$'")));
			Run("key LeftAlt+D 5");
			Assert.True(Until(() => Convert.ToInt64(Sql("SELECT COUNT(*) " + random)) == 0), "not deleted");
		}
		finally { Sql("DELETE " + random); }
	}

	[Fact]
	public void Returning_player_on_a_new_device_gets_price_activity_ad_best_score_paid_state_and_the_first_game_dialog()
	{
		New();
		Player(id, 12345, 1, "小红", "2", total: 300);
		Login(id, "小红", "2");
		LoggedIn();
		using var c = new MySqlConnection(Scene.连接参数);
		var shop = new MySqlDataAdapter("SELECT * FROM shop ORDER BY 解锁价格 ASC", c);
		var t = new System.Data.DataTable();
		shop.Fill(t);
		// The number in the cheapest shop row's third column, plus 2, picks the ad column: row 0
		// gives the content and row 1 the URL. If that number were 3, column 5 would be read.
		int ad = Convert.ToInt32(t.Rows[0][2]) + 2;
		Assert.Equal(Convert.ToInt32(t.Rows[0][0]), Pref("解锁价格"));
		Assert.Equal((t.Rows[0][1], t.Rows[0][ad], t.Rows[1][ad]),
			((object)PlayerPrefs.GetString("活动内容"), (object)PlayerPrefs.GetString("广告内容"), (object)PlayerPrefs.GetString("广告URL")));
		Assert.Equal((12345, 1, 300), (Pref("Player Score"), Pref("已付款"), Pref("累计游戏时间")));
		Assert.Equal(1, Count("重新开始游戏对话框_读取数据成功(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Count("小红点_僚机"));
	}

	[Fact]
	public void Returning_player_on_the_same_device_gets_the_best_score_shown_writes_back_changes_and_keeps_the_longer_play_time()
	{
		// The local 900 beats the server's 100, so login must raise the server's play time to 900.
		New(() => PlayerPrefs.SetInt("累计游戏时间", 900));
		Player(id, 4321, 0, "旧名", "1", total: 100);
		Login(id, "旧名", "1", "http://x/old.png");
		LoggedIn();
		Assert.True(Until(() => (int)Row(id)[7] == 900), "longer local play time not uploaded");
		Assert.Equal("最高分：0", Text("显示最高分"));
		// A second login with a new nickname, sex and avatar writes them back; only after it does
		// the stored 4321 become the shown and local best.
		Login(id, "新名", "2", "http://x/new.png");
		Assert.True(Until(() => (string)Row(id)[3] == "新名"), "changes not written back");
		Assert.Equal(("2", "http://x/new.png"), ((string)Row(id)[4], (string)Row(id)[5]));
		Assert.Equal("最高分：4321", Text("显示最高分"));
		Assert.Equal(4321, Get<游戏开始与暂停>("开始暂停按钮").最高分);
		Assert.Equal((4321, 0), (Pref("Player Score"), Pref("已付款")));
	}

	[Fact]
	public void Paid_state_kept_on_the_device_goes_up_at_login_beside_the_longer_play_time()
	{
		New(() =>
		{
			PlayerPrefs.SetString("用户名", id);
			PlayerPrefs.SetInt("第一次游戏", 1);
			PlayerPrefs.SetInt("已付款", 1);
			PlayerPrefs.SetInt("累计游戏时间", 900);
		});
		Player(id, 4321, 0, "小明", "1", total: 100);
		Login(id, url: "http://x/old.png");
		Assert.True(Until(() => Pref("解锁状态未上传") == 0 && Pref("读取玩家数据成功") == 1), "paid state not uploaded");
		Assert.Equal((1, 900), ((int)Row(id)[2], (int)Row(id)[7]));
	}

	[Fact]
	public void A_returning_players_failed_read_neither_registers_them_again_nor_counts_as_read()
	{
		New();
		Player(id, 4321, 0, "小明", "1");
		// With the table locked the read fails; the game must then neither mark the data as read
		// nor try to register, shown by the missing register line once a later login succeeds.
		Busy(() =>
		{
			Login(id);
			Assert.True(Logged("读取数据失败"), "read did not fail");
			Run("frames 5");
		});
		Assert.Equal(0, Pref("读取玩家数据成功"));
		Login(id);
		LoggedIn();
		Assert.Equal(4321, Pref("Player Score"));
		Assert.DoesNotContain("正在注册新用户", log.ToString());
	}

	[Fact]
	public void Only_the_devices_first_registration_carries_its_local_best_score_and_paid_state()
	{
		// Two new users on one device: only the first carries the local 5000 and paid state, the
		// second starts at 0 and 0.
		New(() => { PlayerPrefs.SetInt("Player Score", 5000); PlayerPrefs.SetInt("已付款", 1); });
		Login(id + "_a");
		Assert.True(Until(() => Row(id + "_a") != null && Pref("新用户已注册") == 1), "first not registered");
		Login(id + "_b");
		Assert.True(Until(() => Row(id + "_b") != null), "second not registered");
		Assert.Equal((5000, 1), ((int)Row(id + "_a")[1], (int)Row(id + "_a")[2]));
		Assert.Equal((0, 0), ((int)Row(id + "_b")[1], (int)Row(id + "_b")[2]));
	}

	[Fact]
	public void Slow_server_shows_the_connecting_box_after_60_frames_then_the_failed_box()
	{
		New();
		// Port 0 takes a free loopback port; the listener accepts TCP but never speaks MySQL, so
		// the game's connection hangs until Connect Timeout=2 ends it.
		var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			Run($"text ConPar Server=127.0.0.1;Port={((IPEndPoint)silent.LocalEndpoint).Port};Database=game;Uid=game;Pwd=game;SslMode=Disabled;Connect Timeout=2");
			Login(id);
			// The connecting box must appear on exactly the 60th frame after login, not the 59th.
			Run("frames 59");
			Assert.Equal(0, Count("消息框_服务器连接中(Clone)"));
			Run("frames 1");
			Assert.Equal(1, Count("消息框_服务器连接中(Clone)"));
			Assert.True(Until(() => Count("消息框_服务器连接失败(Clone)") == 1 && Count("消息框_服务器连接中(Clone)") == 0), "no failed box");
			Assert.Equal(0, Pref("读取玩家数据成功"));
			Assert.Null(Row(id));
		}
		finally { silent.Stop(); }
	}

	[Fact]
	public void Leaderboard_needs_a_loaded_player_and_a_down_server_gives_the_read_failed_box()
	{
		New();
		Run("click -300 390");
		Assert.Equal((1, 0), (Count("消息框_服务器未连接(Clone)"), Count("排行榜(Clone)")));
		Login(id);
		LoggedIn();
		// Nothing listens on loopback port 1, so the board's read fails and my rank keeps 第?名.
		Run("text ConPar Server=127.0.0.1;Port=1;Database=game;Uid=game;Pwd=game;SslMode=Disabled");
		Run("click -300 390");
		Assert.True(Until(() => Count("消息框_读取失败了(Clone)") == 1), "no read failed box");
		Assert.EndsWith("第?名", Text("我的排名"));
	}

	[Fact]
	public void Leaderboard_pages_stay_in_bounds_with_red_and_green_arrows_medals_and_avatars()
	{
		New();
		for (int i = 0; i < 12; i++) Player(id + "_" + i, 2000000000 - i, 0, "p" + i, i % 2 == 0 ? "2" : "1");
		Login(id + "_11", "p11", "1");
		LoggedIn();
		OpenBoard();
		// The board holds at most 100 rows, 10 per page, and last is the final page index. With
		// 100 rows last is 9 and that page starts at 91; with 57 rows last is 5 and shows 7
		// avatars.
		int rows = Math.Min(100, Convert.ToInt32(Sql("SELECT COUNT(*) FROM player"))), last = (rows - 1) / 10;
		Assert.Equal("箭头绿", Sprite("右箭头"));
		Run("page 上一页");
		Assert.Equal(("箭头红", "1\n"), (Sprite("左箭头"), Text("序号").Substring(0, 2)));
		// last + 1 presses is one more than needed, so the page must stop at the end; the same
		// holds going back.
		for (int i = 0; i <= last; i++) Run("page 下一页");
		Assert.StartsWith((10 * last + 1) + "\n", Text("序号"));
		Assert.Equal(("箭头绿", "箭头红"), (Sprite("左箭头"), Sprite("右箭头")));
		Assert.False(Shown("金") || Shown("银") || Shown("铜"));
		for (int i = 0; i < 10; i++) Assert.Equal(i < rows - 10 * last, Shown("头像" + i));
		for (int i = 0; i <= last; i++) Run("page 上一页");
		Assert.StartsWith("1\n2\n", Text("序号"));
		Assert.Equal(("箭头红", "箭头绿"), (Sprite("左箭头"), Sprite("右箭头")));
		Assert.True(Shown("金") && Shown("银") && Shown("铜"));
		Assert.Equal("女", Sprite("头像0"));
	}

	[Fact]
	public void My_rank_outside_the_top_500_reads_no_rank()
	{
		New();
		// MariaDB's seq_0_to_499 adds 500 players at 2000000000, pushing this player with 5 to
		// rank 501.
		Sql("INSERT INTO player (用户名, 最高分, 昵称, 性别) SELECT CONCAT(@p0, '_', seq), 2000000000, 'x', '1' FROM seq_0_to_499", id);
		Player(id, 5, 0, "小明", "1");
		Login(id);
		LoggedIn();
		OpenBoard();
		Assert.Equal("小明 5\n没有名次(500名之外)", Text("我的排名"));
	}

	[Fact]
	public void Best_score_not_uploaded_for_lack_of_network_goes_up_at_the_next_login()
	{
		New();
		Login(id);
		LoggedIn();
		DieWith(777);
		Run("net off");
		Run("click -300 390");
		Assert.Equal(1, Count("消息框_网络不可用(Clone)"));
		Assert.Equal((0, 1), ((int)Row(id)[1], Pref("最高分未上传")));
		Run("net on");
		Login(id);
		Assert.True(Until(() => (int)Row(id)[1] == 777 && Pref("最高分未上传") == 0), "not uploaded at login");
	}

	[Fact]
	public void Best_score_whose_upload_finds_the_server_busy_goes_up_at_the_next_login()
	{
		New();
		Login(id);
		LoggedIn();
		DieWith(777);
		Busy(() =>
		{
			Run("click -300 390");
			Assert.True(Logged("更新最高分失败"), "upload did not fail");
			Run("frames 2");
		});
		Assert.Equal(1, Pref("最高分未上传"));
		Login(id);
		Assert.True(Until(() => (int)Row(id)[1] == 777 && Pref("最高分未上传") == 0), "not uploaded at login");
	}
}

/*
 * Checks screens and effects frame by frame: a fresh scene from New, spawn and text commands to
 * put objects and values in place, then sampled colours, scales, angles and positions. Watch
 * records one value after each of n frames, and Pulses tests such a series for a rise, a fall and
 * a second rise, so blinking and colour cycles are checked without fixing their exact period. Turn
 * and Spin fold Euler angles so small negative turns compare as negatives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>Screens and effects, driven through the example's commands.</summary>
public class ScreenTests
{
	static void Frames(int n) => Run("frames " + n);
	/// <summary>
	/// read runs after each frame, so seen[k] is the value after k + 1 frames.
	/// </summary>
	static List<float> Watch(int n, Func<float> read)
	{
		var seen = new List<float>();
		for (int i = 0; i < n; i++) { Frames(1); seen.Add(read()); }
		return seen;
	}
	/// <summary>Reaches hi, later drops to lo, later rises again.</summary>
	static bool Pulses(List<float> v, float hi, float lo)
	{
		// i is the first sample at or above hi and j the first at or below lo from i on; it passes
		// only if a later sample beats v[j] by more than 0.01. For 0.2, 1, 0.5, 0.05, 0.3 with hi
		// 1 and lo 0.1: i = 1, j = 3, and 0.3 > 0.06 passes.
		int i = v.FindIndex(x => x >= hi), j = i < 0 ? -1 : v.FindIndex(i, x => x <= lo);
		return j >= 0 && v.Skip(j + 1).Any(x => x > v[j] + 0.01f);
	}
	/// <summary>
	/// Euler angles come back in 0..360; 350 maps to -10, while 180 itself stays 180.
	/// </summary>
	static float Turn(Transform t) { float y = t.eulerAngles.y; return y > 180 ? y - 360 : y; }
	static float Spin(Transform t) { float z = t.eulerAngles.z; return z > 180 ? z - 360 : z; }
	static string[] Sprites(SpriteRenderer[] r, int n) => r.Take(n).Select(s => s.sprite?.name).ToArray();

	[Fact]
	public void Score_digits_turn_where_they_changed_and_swap_at_the_turn()
	{
		New();
		var d = Get<显示分数_动画版>("得分显示");
		Run("text 游戏记录 1234");
		Frames(45);
		// Digits are stored lowest first: 1234 fills the slots with 4, 3, 2, 1 and leaves the
		// fifth empty, and four digits shift the group to -140 - 30 * 3 = -230.
		Assert.Equal(new[] { "数字4", "数字3", "数字2", "数字1", null }, Sprites(d.数字贴图, 5));
		Assert.Equal(-140 - 30 * 3, d.得分.localPosition.x);
		// 1234 to 1299 changes only the two lowest digits, so only those turn past 30 degrees
		// after 15 frames while still showing the old 4; the 9s appear once the turn ends and
		// every digit is back at 0.
		Run("text 游戏记录 1299");
		Frames(15);
		var turn = d.数字贴图位置.Take(4).Select(Turn).ToArray();
		Assert.True(turn[0] > 30 && turn[1] > 30 && turn[2] == 0 && turn[3] == 0, string.Join(",", turn));
		Assert.Equal("数字4", d.数字贴图[0].sprite.name);
		Frames(30);
		Assert.Equal(new[] { "数字9", "数字9", "数字2", "数字1" }, Sprites(d.数字贴图, 4));
		Assert.All(d.数字贴图位置, t => Assert.InRange(Turn(t), -0.01f, 0.01f));
	}

	[Fact]
	public void Game_over_writes_the_score_blinks_and_shows_its_digits()
	{
		New();
		Run("text 游戏记录 321");
		Run("spawn GameOver 0 0");
		Frames(12);
		var text = Get<Text>("Game Over");
		Assert.Equal("Game  Over\n321 分", text.text);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver在场"));
		// The picture version also stores lowest first: 321 puts 1, 2, 3 in 分数_数字0 to 2 and leaves
		// slot 3 empty, which 4321 later fills with 4.
		Assert.Equal(new[] { "数字1", "数字2", "数字3", null }, Enumerable.Range(0, 4).Select(i => Get<SpriteRenderer>("分数_数字" + i).sprite?.name));
		Run("text 游戏记录 4321");
		var blink = Watch(150, () => text.color.a);
		Assert.Equal("Game  Over\n4321 分", text.text);
		Assert.Equal("数字4", Get<显示分数_图片版>("分数").数字贴图[3].sprite.name);
		// Over 150 frames the title's alpha must reach 0.95, fall to 0.1 and climb again, while
		// staying pure red.
		Assert.True(Pulses(blink, 0.95f, 0.1f), "Game Over alpha " + string.Join(" ", blink));
		Assert.Equal((1f, 0f), (text.color.r, text.color.g));
		var share = Get<Text>("朋友圈及重新开始");
		Assert.True(Pulses(Watch(150, () => share.color.a), 0.95f, 0.1f));
	}

	[Fact]
	public void Best_score_label_cycles_its_colour_and_the_record_banner_grows_holds_and_goes()
	{
		New(() => PlayerPrefs.SetInt("Player Score", 1234));
		var best = Get<Text>("显示最高分");
		Assert.Equal("最高分：1234", best.text);
		var green = Watch(300, () => best.color.g);
		Assert.True(Pulses(green, 1, 0.1f), "green " + string.Join(" ", green));
		Assert.Equal((1f, 0f), (best.color.r, best.color.b));

		Run("spawn 破记录显示 0 0");
		Frames(10);
		// The record banner is near 0.4 scale at 10 frames, 1 to 1.1 at 100, and gone by 160.
		Assert.InRange(GameObject.Find("破记录显示(Clone)").transform.localScale.x, 0.35f, 0.45f);
		Frames(90);
		Assert.InRange(GameObject.Find("破记录显示(Clone)").transform.localScale.x, 1f, 1.1f);
		Frames(60);
		Assert.Equal(0, Count("破记录显示(Clone)"));
	}

	[Fact]
	public void Payment_dialog_fades_in_to_0_9_and_out_and_goes_on_a_click()
	{
		New();
		Run("spawn 付款界面_僚机 0 0");
		Frames(60);
		var d = Get<付款界面>("付款界面_僚机(Clone)");
		var parts = new Func<float>[] { () => d.图片.color.a, () => d.文字.color.a, () => d.活动内容.color.a, () => d.问号.color.a, () => d.僚机解锁.color.a };
		// Every part fades in to about 0.9 by 60 frames; 20 frames after a click they are near
		// 0.5, and the dialog is gone 30 frames later.
		Assert.All(parts, a => Assert.InRange(a(), 0.89f, 0.93f));
		Run("click 0 0");
		Frames(20);
		Assert.All(parts, a => Assert.InRange(a(), 0.4f, 0.6f));
		Frames(30);
		Assert.Equal(0, Count("付款界面_僚机(Clone)"));
	}

	[Fact]
	public void Payment_dialog_texts_follow_the_type_and_the_price_from_prefs_or_the_camera()
	{
		New(() => { PlayerPrefs.SetInt("解锁价格", 12); PlayerPrefs.SetString("活动内容", "限时半价"); });
		Run("spawn 付款界面_解锁 0 0");
		Frames(1);
		var unlock = Get<付款界面>("付款界面_解锁(Clone)");
		Assert.Equal("解锁全部内容\n12元\n\n\n\n\n\n确定       取消", unlock.文字.text);
		Assert.Equal("限时半价", unlock.活动内容.text);

		New();
		// With 复活次数 set to 3 before spawning, the escort dialog reads 6元 and the revive one 第3次复活
		// with 4元, its activity text left null.
		Get<相机抖动>("Main Camera").复活次数 = 3;
		Run("spawn 付款界面_僚机 0 0");
		Run("spawn 付款界面_复活 0 0");
		Frames(1);
		Assert.Equal("6元\n\n\n\n\n\n\n确定       取消", Get<付款界面>("付款界面_僚机(Clone)").文字.text);
		Assert.Equal(1, PlayerPrefs.GetInt("点过僚机付款"));
		var revive = Get<付款界面>("付款界面_复活(Clone)");
		Assert.Equal("第3次复活\n4元\n\n\n\n\n\n确定       取消", revive.文字.text);
		Assert.Equal(4, revive.确认付款.复活价格);
		Assert.Null(revive.活动内容.text);
	}

	[Fact]
	public void Unlock_and_revive_dialogs_show_no_escort_label_or_question_mark_of_their_own()
	{
		New();
		Run("spawn 付款界面_解锁 0 0");
		Run("spawn 付款界面_复活 0 0");
		Frames(1);
		var unlock = Get<付款界面>("付款界面_解锁(Clone)");
		var revive = Get<付款界面>("付款界面_复活(Clone)");
		var shown = new List<string>();
		// Gathers each dialog whose escort label has text and is more opaque than the dialog
		// picture, plus a revive question mark brighter than its picture, so one failure names
		// them all.
		foreach (var d in new[] { unlock, revive })
			if (d.僚机解锁 != null && d.僚机解锁.text != "" && d.僚机解锁.color.a > d.图片.color.a)
				shown.Add($"{d.name}: \"{d.僚机解锁.text}\" at alpha {d.僚机解锁.color.a}, dialog at {d.图片.color.a}");
		if (revive.问号 != null && revive.问号.color.a > revive.图片.color.a)
			shown.Add($"{revive.name}: 问号 at alpha {revive.问号.color.a}, dialog at {revive.图片.color.a}");
		Assert.Empty(shown);
	}

	[Fact]
	public void Exit_dialog_turns_open_and_closed_and_dialogs_sit_lower_over_game_over()
	{
		New();
		Run("spawn 退出游戏对话框 0 0");
		Frames(1);
		Assert.Equal("1", Get<Text>("退出游戏对话框在场").text);
		// The exit dialog appears at (20, 12) and after 22 frames has scale 100 / 81 ≈ 1.235 and
		// no tilt; a click on its centre turns it past 100 degrees in 10 frames and removes it
		// within 25.
		Assert.Equal((20f, 12f), (At("退出游戏对话框(Clone)").x, At("退出游戏对话框(Clone)").y));
		Frames(21);
		var t = GameObject.Find("退出游戏对话框(Clone)").transform;
		Assert.Equal(100f / 81, t.localScale.x, 3);
		Assert.InRange(Spin(t), -0.1f, 0.1f);
		Run("click 20 12");
		Frames(10);
		Assert.InRange(Spin(t), 100, 180);
		Frames(15);
		Assert.Equal(0, Count("退出游戏对话框(Clone)"));
		Assert.Equal("0", Get<Text>("退出游戏对话框在场").text);

		Run("spawn GameOver 0 0");
		Frames(1);
		Run("spawn 重新开始游戏对话框_读取数据成功 0 0");
		Frames(1);
		// Over GameOver the restart dialog sits at y -50, lower than the exit dialog's 12.
		Assert.Equal((20f, -50f), (At("重新开始游戏对话框_读取数据成功(Clone)").x, At("重新开始游戏对话框_读取数据成功(Clone)").y));
		Assert.Equal(1, PlayerPrefs.GetInt("重新开始游戏在场"));
	}

	[Fact]
	public void Restart_dialog_of_the_hell_type_toggles_hell_mode_on_a_click_or_when_the_game_runs()
	{
		New(() => PlayerPrefs.SetInt("地狱模式", 1));
		Run("spawn 重新开始游戏对话框_地狱模式 0 0");
		Frames(25);
		// With 地狱模式 at 1, a click after 25 frames sets it to 0 at once, and the dialog is gone 25
		// frames later.
		Run("click 20 12");
		Assert.Equal(0, PlayerPrefs.GetInt("地狱模式"));
		Frames(25);
		Assert.Equal(0, Count("重新开始游戏对话框_地狱模式(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("重新开始游戏在场"));

		New();
		Run("spawn 重新开始游戏对话框_读取数据成功 0 0");
		Run("spawn 重新开始游戏对话框_地狱模式 0 0");
		Frames(5);
		// No click here: resuming play turns hell mode on from 0 and removes both restart dialogs.
		Play();
		Frames(30);
		Assert.Equal(1, PlayerPrefs.GetInt("地狱模式"));
		Assert.Equal(0, Count("重新开始游戏对话框_地狱模式(Clone)") + Count("重新开始游戏对话框_读取数据成功(Clone)"));
	}

	[Fact]
	public void Instructions_fade_in_and_go_on_a_click()
	{
		New();
		Run("spawn 僚机使用说明 0 0");
		Frames(50);
		var s = Get<游戏说明界面>("僚机使用说明(Clone)");
		Assert.InRange(s.贴图.color.a, 0.9f, 0.93f);
		Assert.Equal(s.贴图.color.a, s.文字.color.a);
		Run("click 0 0");
		Frames(20);
		Assert.InRange(s.文字.color.a, 0.4f, 0.6f);
		Frames(30);
		Assert.Equal(0, Count("僚机使用说明(Clone)"));
	}

	[Fact]
	public void Message_box_fades_in_holds_fades_out_and_destroys_its_box()
	{
		New();
		Run("spawn 消息框_网络不可用 0 0");
		Frames(25);
		var m = Get<消息框>("消息框_网络不可用(Clone)");
		// Half visible at 25 frames, full at 125 with the box at half the text's alpha, fading at
		// 175 and gone by 215.
		Assert.InRange(m.文本.color.a, 0.4f, 0.6f);
		Frames(100);
		Assert.InRange(m.文本.color.a, 0.99f, 1.02f);
		Assert.Equal(m.文本.color.a / 2, m.贴图.color.a, 3);
		Frames(50);
		Assert.InRange(m.文本.color.a, 0.4f, 0.7f);
		Frames(40);
		Assert.Equal(0, Count("消息框_网络不可用(Clone)"));
	}

	[Fact]
	public void Connecting_notice_pulses_its_dots_shows_the_result_and_slides_once_the_game_runs()
	{
		New();
		Run("spawn 消息框_服务器连接中 0 0");
		var n = Get<消息框_服务器连接中>("消息框_服务器连接中(Clone)");
		var dot = Watch(200, () => n.点[0].color.a);
		Assert.True(Pulses(dot, 0.9f, 0.1f), "dot " + string.Join(" ", dot));
		Assert.InRange(n.文本.color.a, 0.99f, 1.03f);
		Assert.Equal((0f, 0f), (At("消息框_服务器连接中(Clone)").x, At("消息框_服务器连接中(Clone)").y));
		// Setting 结果 to 1 switches the text to 连接成功; once play resumes the box slides to about
		// (257, -610) at half scale.
		n.结果 = 1;
		Frames(5);
		Assert.Equal("连接成功", n.文本.text);
		Play();
		Frames(60);
		var p = At("消息框_服务器连接中(Clone)");
		Assert.InRange(p.y, -620, -600);
		Assert.InRange(p.x, 250, 265);
		Assert.InRange(n.位置.localScale.x, 0.4f, 0.6f);
	}

	[Fact]
	public void Support_text_fades_in_and_fades_out_once_the_transition_pref_is_set()
	{
		New();
		var t = Get<Text>("支持界面信息");
		Frames(50);
		Assert.InRange(t.color.a, 0.9f, 0.93f);
		PlayerPrefs.SetInt("支持信息显示过渡", 1);
		Frames(30);
		Assert.InRange(t.color.a, 0.3f, 0.4f);
	}

	[Fact]
	public void Unlock_labels_open_at_10000_20000_30000_40000_or_when_paid()
	{
		New(() => PlayerPrefs.SetInt("Player Score", 30000));
		var labels = new[] { "地狱模式Text", "子弹样式1Text", "子弹样式2Text", "子弹样式3Text" }.Select(Get<Text>).ToArray();
		// 30000 opens the labels for 10000, 20000 and 30000 but not 40000, which keeps its hint
		// and a 0.75 green until 已付款 opens it on the next frame.
		Assert.Equal(new[] { "困难模式", "子弹样式1", "子弹样式2", "子弹样式3(分数破4万可解锁)" }, labels.Select(l => l.text));
		Assert.Equal(new[] { 1f, 1f, 1f, 0.75f }, labels.Select(l => l.color.g));
		PlayerPrefs.SetInt("已付款", 1);
		Frames(1);
		Assert.Equal("子弹样式3", labels[3].text);
		Assert.Equal(1f, labels[3].color.g);
	}

	[Fact]
	public void Lock_hint_button_and_red_dot_follow_the_paid_and_settings_flags()
	{
		New();
		// Unpaid: lock shown, hint button transparent and a red dot after 10 frames; setting
		// 设置从未点过 and 已付款 removes the dot and shows the button within 2 frames.
		Assert.True(Get<SpriteRenderer>("锁").enabled);
		Assert.Equal(0, Get<Image>("温馨提示按钮").color.a);
		Frames(10);
		Assert.Equal(1, Count("小红点"));
		PlayerPrefs.SetInt("设置从未点过", 1);
		PlayerPrefs.SetInt("已付款", 1);
		Frames(2);
		Assert.Equal(0, Count("小红点"));
		Assert.Equal(1, Get<Image>("温馨提示按钮").color.a);

		New(() => PlayerPrefs.SetInt("已付款", 1));
		Assert.False(Get<SpriteRenderer>("锁").enabled);
		Assert.Equal(1, Get<Image>("温馨提示按钮").color.a);
	}

	[Fact]
	public void Revive_hint_hides_while_sharing_fades_back_and_stays_hidden_after_the_second_death()
	{
		New();
		Run("spawn GameOver 0 0");
		Frames(2);
		var hint = Get<Text>("复活提示");
		Assert.Equal(1, hint.color.a);
		// The hint hides while 按下朋友圈 is 1 and fades back to about 0.2 in 40 frames once it is 0;
		// with 第一次死亡 false it stays hidden.
		PlayerPrefs.SetInt("按下朋友圈", 1);
		Frames(2);
		Assert.Equal(0, hint.color.a);
		PlayerPrefs.SetInt("按下朋友圈", 0);
		Frames(40);
		Assert.InRange(hint.color.a, 0.15f, 0.25f);

		New();
		Get<PlaneMove>("飞机").第一次死亡 = false;
		Run("spawn GameOver 0 0");
		Frames(2);
		Assert.Equal(0, Get<Text>("复活提示").color.a);
	}

	[Fact]
	public void UI_moves_60_left_on_a_screen_taller_than_twice_its_width()
	{
		// 2340 / 1080 ≈ 2.17, over twice the width, so UI shifts to x -60.
		New(() => { Screen.SetResolution(1080, 2340, true, 60); Engine.Frame(); });
		Assert.Equal((-60f, 0f), (At("UI").x, At("UI").y));
	}

	[Fact]
	public void Cloud_falls_from_1500_and_goes_once_below_minus_1500()
	{
		New();
		Play();
		Run("spawn 白云 0 0");
		Frames(1);
		var cloud = GameObject.Find("白云(Clone)").transform;
		Assert.InRange(cloud.position.y, 1495, 1499);
		Assert.InRange(cloud.position.x, -360, 360);
		Assert.InRange(Math.Abs(cloud.localScale.x), 1, 2);
		float y = cloud.position.y;
		// Caps the wait at 1600 frames; y keeps the last position seen before the cloud was
		// removed, which must lie between -1610 and -1500.
		for (int i = 0; i < 1600 && Count("白云(Clone)") > 0; i++) { y = cloud.position.y; Frames(1); }
		Assert.Equal(0, Count("白云(Clone)"));
		Assert.InRange(y, -1610, -1500);
	}

	[Fact]
	public void Dart_spins_drifts_goes_on_top_after_1_2_s_and_goes_on_a_hit()
	{
		New();
		Play();
		Run("spawn 飞镖 0 300");
		Frames(50);
		var dart = GameObject.Find("飞镖(Clone)");
		Assert.NotEqual(0, Spin(dart.transform));
		// It drifts down at 3..5 a tick, at most 58° off the vertical, whatever its spin.
		Assert.InRange(dart.transform.position.y, 300 - 50 * 5, 300 - 50 * 3 * 0.52f);
		Assert.Equal(0, dart.GetComponent<SpriteRenderer>().sortingOrder);
		Frames(15);
		Assert.Equal(6, dart.GetComponent<SpriteRenderer>().sortingOrder);
		// A dart spawned on an enemy is gone within 2 frames, leaving the first one.
		Run("spawn 敌机 -200 -200");
		Run("spawn 飞镖 -200 -200");
		Frames(2);
		Assert.Equal(1, Count("飞镖(Clone)"));
	}

	[Fact]
	public void Meteor_shots_move_pulse_and_fade_their_sparks_in_both_forms()
	{
		New();
		Play();
		Run("spawn 流星弹 -100 300");
		Run("spawn 僚机子弹3 100 -300");
		Frames(1);
		var enemy = Get<流星弹>("流星弹(Clone)");
		var escort = Get<流星弹>("僚机子弹3(Clone)");
		// The escort form points at 180 degrees and rises, while the enemy form falls straight
		// down at x -100.
		Assert.Equal(180, escort.位置.eulerAngles.z, 2);
		var width = Watch(20, () => enemy.位置.localScale.x);
		Assert.Equal(-100, enemy.位置.position.x, 2);
		Assert.InRange(enemy.位置.position.y, 300 - 3 * 18, 300 - 3 * 15);
		Assert.InRange(escort.位置.position.y, -300 + 30 * 17, -300 + 30 * 20);
		Assert.True(width.Min() >= 0.85f && width.Max() <= 1.15f && width.Max() - width.Min() > 0.05f, string.Join(" ", width));
		Assert.All(enemy.光点位置, s => Assert.InRange(s.localScale.x, 0, 1.99f));
	}

	[Fact]
	public void Meteor_hides_on_a_boundary_ignores_a_black_hole_and_bursts_blue_on_anything_else()
	{
		New();
		Play();
		// bounds 300 puts the lower edge at -300; the escort shot from y 200 reaches a boundary
		// within 5 frames and is only hidden, then removed 35 frames later after its sparks
		// shrink.
		Run("bounds 300");
		Assert.Equal(-300, At("边界下").y);
		Run("spawn 僚机子弹3 0 200");
		Run("spawn 黑洞 -200 0");
		Run("spawn 流星弹 -200 100");
		Run("spawn 敌机 200 0");
		Run("spawn 流星弹 200 60");
		Frames(5);
		var escort = Get<流星弹>("僚机子弹3(Clone)");
		Assert.False(escort.贴图.enabled || escort.碰撞器.enabled);
		// The meteor above the black hole survives in place; the one dropped on the enemy at x 200
		// is gone, with a blue burst there.
		Assert.Equal(1, Count("流星弹(Clone)"));
		Assert.Equal(-200, At("流星弹(Clone)").x);
		Assert.True(Get<流星弹>("流星弹(Clone)").贴图.enabled);
		Assert.Equal(1, Count("蓝色爆炸(Clone)"));
		Assert.Equal(200, At("蓝色爆炸(Clone)").x);
		Frames(28);
		Assert.All(escort.光点位置, p => Assert.InRange(Math.Abs(p.localScale.x), 0, 0.21f));
		Frames(7);
		Assert.Equal(0, Count("僚机子弹3(Clone)"));
	}

	[Fact]
	public void Firework_warhead_rises_falls_and_bursts_into_six_shells_and_a_pink_explosion()
	{
		New();
		Play();
		Run("spawn 敌机 -200 -200");
		Run("spawn 烟花 -200 -200");
		Run("spawn 敌机 0 600");
		Run("spawn 烟花弹 0 600");
		Frames(5);
		// The shell spawned on an enemy is already burst: no collider, no sprite, a non-looping
		// particle system and a fixed position.
		var shell = Get<烟花弹>("烟花(Clone)");
		var at = shell.位置_粒子系统.position;
		Assert.False(shell.碰撞器.enabled || shell.贴图.enabled || shell.GetComponent<ParticleSystem>().loop);
		var head = Get<烟花弹>("烟花弹(Clone)");
		Assert.True(head.碰撞器.enabled);
		float top = 0, y = 0;
		// Tracks the warhead until it is removed, 400 frames at most: it peaks between 780 and
		// 830, bursts low, adds six shells to the first for seven, and leaves a pink explosion at
		// its last y.
		for (int i = 0; i < 400 && Count("烟花弹(Clone)") > 0; i++) { y = head.位置_粒子系统.position.y; top = Math.Max(top, y); Frames(1); }
		Assert.InRange(top, 780, 830);
		Assert.InRange(y, 90, 200);
		Assert.Equal(7, Count("烟花(Clone)"));
		Assert.Equal(1, Count("粉色爆炸(Clone)"));
		Assert.Equal(y, At("粉色爆炸(Clone)").y);
		Assert.Equal(at, shell.位置_粒子系统.position);
	}

	[Fact]
	public void Explosion_picks_a_look_grows_and_goes_after_its_time()
	{
		New();
		Play();
		for (int i = 0; i < 8; i++) Run($"spawn 爆炸动画及声音 {-150 + 40 * i} 0");
		Frames(1);
		// Each explosion shows either a three-character 爆炸 sprite or its own sprite turned 0 to
		// 180 degrees, and the eight together spawn eight 爆炸声.
		var all = Engine.Live().Where(g => g.name == "爆炸动画及声音(Clone)").Select(g => g.GetComponent<爆炸动画摧毁>()).ToList();
		Assert.All(all, e => Assert.True(e.贴图.sprite.name.StartsWith("爆炸") && e.贴图.sprite.name.Length == 3
			|| e.贴图.sprite.name == "爆炸动画及声音" && Spin(e.位置) >= 0 && Spin(e.位置) < 180, e.贴图.sprite.name));
		Assert.Equal(8, Count("爆炸声(Clone)"));
		Frames(10);
		Assert.All(all, e => Assert.InRange(e.位置.localScale.x, 1.8f, 2.4f));
		Frames(22);
		Assert.Equal(0, Count("爆炸动画及声音(Clone)"));
	}

	[Fact]
	public void Motion_blur_ramps_the_pref_up_to_0_05_and_down_to_0_then_goes()
	{
		New();
		Play();
		Run("spawn 动态模糊 0 0");
		Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("动态模糊在场"));
		// The pref peaks near 0.05 at index 30 to 36, that is 32 to 38 frames after the spawn, and
		// is back at 0 by the end of the 120 frames.
		var blur = Watch(120, () => PlayerPrefs.GetFloat("模糊特效"));
		Assert.InRange(blur.Max(), 0.049f, 0.052f);
		Assert.InRange(blur.IndexOf(blur.Max()), 30, 36);
		Assert.Equal(0, blur.Last());
		Frames(50);
		Assert.Equal(0, Count("动态模糊(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("动态模糊在场"));
	}
}

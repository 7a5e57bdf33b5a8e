/*
 * Drives the game scene through Game's command strings and checks the gameplay rules: weapon
 * switching, paid and unpaid escorts, death and best score, revive, the black hole and the meteor
 * skill. Each test builds a fresh scene with New, optionally setting PlayerPrefs in its callback,
 * then advances frames with Run and asserts on clone counts, component fields, Time.timeScale and
 * prefs. Armed is the entry point for tests that kill the plane with Die. The frame counts in the
 * asserts follow the game's own timings, so a changed timer in the game means retuning these
 * numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
	/// <summary>
	/// Expression-bodied, so each access looks the plane up again; after a second Armed in the same
	/// test it reaches the new scene's plane.
	/// </summary>
	static PlaneMove Plane => Get<PlaneMove>("飞机");

	/// <summary>Starts the game in test mode (the plane's collider on) and waits out the start shield.</summary>
	static void Armed(System.Action prefs = null)
	{
		New(prefs);
		Run("test-mode");
		Run("frames 160");
	}

	[Fact]
	public void Weapon_1_fires_after_a_second_and_the_buttons_switch_to_one_kind_at_a_time()
	{
		New();
		Play();
		// No weapon-1 clone exists after 45 frames but some do after 55, so the first shot must
		// land somewhere in frames 46 to 55.
		Run("frames 45");
		Assert.Equal(0, Count("子弹1(Clone)"));
		Run("frames 10");
		Assert.True(Count("子弹1(Clone)") > 0);
		// The three switch buttons sit at x 290 with y -150, -250 and -350; counts are taken only
		// after 5 frames so the switch has taken effect.
		Run("click 290 -250");
		Run("frames 5");
		int 子弹1 = Count("子弹1(Clone)"), 子弹2 = Count("子弹2(Clone)");
		Run("frames 20");
		Assert.Equal(子弹1, Count("子弹1(Clone)"));
		// Weapon 1 must stop entirely while weapon 2 adds at least 3 * 3 = 9 clones in 20 frames,
		// and of the three button flags only 弹种2 is 1.
		Assert.True(Count("子弹2(Clone)") >= 子弹2 + 3 * 3);
		Assert.Equal((0, 1, 0), (Get<切换弹种1>("切换弹种1").弹种1, Get<切换弹种2>("切换弹种2").弹种2, Get<切换弹种3>("切换弹种3").弹种3));

		Run("click 290 -350");
		Run("frames 5");
		子弹2 = Count("子弹2(Clone)");
		Run("frames 20");
		Assert.Equal(子弹2, Count("子弹2(Clone)"));
		Assert.True(Count("子弹3(Clone)") > 10);
		// Samples the gatling emitter's z angle over 10 frames; more than two distinct values
		// shows it sweeps, and both emitters must share one rotation on every frame.
		var 角度 = new System.Collections.Generic.HashSet<float>();
		for (int i = 0; i < 10; i++)
		{
			Run("frames 1");
			角度.Add(GameObject.Find("加特林子弹").transform.eulerAngles.z);
			Assert.Equal(GameObject.Find("加特林子弹").transform.rotation, GameObject.Find("加特林子弹_2").transform.rotation);
		}
		Assert.True(角度.Count > 2);

		Run("click 290 -150");
		Run("frames 5");
		int 子弹3 = Count("子弹3(Clone)");
		子弹1 = Count("子弹1(Clone)");
		Run("frames 20");
		Assert.Equal(子弹3, Count("子弹3(Clone)"));
		Assert.True(Count("子弹1(Clone)") > 子弹1);
	}

	[Fact]
	public void Unpaid_escort_button_opens_the_payment_and_pauses_and_the_plane_flies_through_it()
	{
		Armed();
		// 290, -480 is the escort button; unpaid, a click spawns the payment dialog and stops time
		// at once, before any frame runs.
		Run("click 290 -480");
		Assert.Equal(1, Count("付款界面_僚机(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Run("frames 60");
		Run("click 0 0");
		Run("frames 60");
		Assert.Equal(0, Count("付款界面_僚机(Clone)"));
		Run("click 290 -480");
		Assert.Equal(1, Count("付款界面_僚机(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Play();
		// Die() turns the Die label to "1", so "0" after a 60-frame touch at (320, 500) shows the
		// reopened dialog does not kill the plane.
		Run("touch 320 500 60");
		Assert.Equal("0", Get<Text>("Die").text);
	}

	[Fact]
	public void Paid_escorts_come_shoot_leave_and_the_ring_cools_down()
	{
		New(() => PlayerPrefs.SetInt("已付款", 1));
		Play();
		Run("hold 290 -480 130");
		Assert.True(Get<SpriteRenderer>("僚机1").enabled && Get<SpriteRenderer>("僚机2").enabled);
		Run("frames 60");
		var 飞机 = At("飞机");
		Assert.Equal(new Vector3(飞机.x - 100, 飞机.y, 0), At("僚机1"));
		Assert.Equal(new Vector3(飞机.x + 100, 飞机.y, 0), At("僚机2"));
		Assert.Equal(0, PlayerPrefs.GetInt("已离场左"));
		Assert.True(Count("僚机子弹1(Clone)") + Count("僚机子弹2(Clone)") > 0);
		Assert.True(Get<Image>("彩环").fillAmount < 1);
		// After 500 more frames both leave flags are 1 and the escort sprites are off; the ring
		// refills to 1 within 150 frames after that.
		Run("frames 500");
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("已离场左"), PlayerPrefs.GetInt("已离场右")));
		Assert.False(Get<SpriteRenderer>("僚机1").enabled);
		Run("frames 150");
		Assert.Equal(1, Get<Image>("彩环").fillAmount);
	}

	[Fact]
	public void Escort_patterns_aim_at_the_enemy_texts_and_pattern_3_needs_the_meteor_skill()
	{
		// Pattern 3 is only drawn with 流星技能; the seed makes the draw fall on it.
		for (int seed = 0; seed < 20; seed++)
		{
			New(() => { PlayerPrefs.SetInt("已付款", 1); PlayerPrefs.SetInt("流星技能", 1); });
			Random.InitState(seed);
			Play();
			Run("text 敌机位置1_x 0");
			Run("text 敌机位置1_y 500");
			Run("hold 290 -480 130");
			Run("frames 60");
			if (PlayerPrefs.GetInt("僚机子弹类型") != 3) continue;
			Assert.True(Count("僚机子弹3(Clone)") > 0);
			var 弹 = GameObject.Find("僚机子弹3(Clone)").GetComponent<流星弹>();
			Assert.True(弹.作为僚机子弹);
			// The left escort, 100 left of its target and 968 below, turns toward it.
			Assert.Equal(360 - System.MathF.Atan(100f / 968) * 360 / 6.28f, GameObject.Find("僚机1").transform.eulerAngles.z, 1);
			return;
		}
		Assert.Fail("pattern 3 was never drawn");
	}

	[Fact]
	public void Early_releases_restore_the_weapon_and_the_third_shows_the_instructions()
	{
		New(() => PlayerPrefs.SetInt("已付款", 1));
		Play();
		Run("frames 10");
		// Each 10-frame hold is too short to call the escorts; the instructions must stay absent
		// until after the third release.
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(0, Count("僚机使用说明(Clone)"));
			Run("hold 290 -480 10");
			Run("frames 20");
		}
		Assert.Equal(1, Count("僚机使用说明(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<SpriteRenderer>("僚机1").enabled);
		int 子弹1 = Count("子弹1(Clone)");
		Play();
		Run("frames 10");
		Assert.True(Count("子弹1(Clone)") > 子弹1);
	}

	[Fact]
	public void Death_explodes_shows_game_over_pauses_records_the_best_score_and_prompts_at_the_third()
	{
		Armed(() => PlayerPrefs.SetString("用户名", "wx_1"));
		Die();
		Assert.Equal("1", Get<Text>("Die").text);
		Assert.Equal(1, Count("GameOver(Clone)"));
		Assert.Equal(1, Count("爆炸动画及声音(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Get<相机抖动>("Main Camera").复活次数);
		Assert.Equal(1, PlayerPrefs.GetInt("最高分未上传"));
		// Die() here leaves 1500 as the new best, flagged 最高分未上传 and shown with the record banner.
		Assert.Equal(1500, PlayerPrefs.GetInt("Player Score"));
		Assert.Equal("最高分：1500", Get<Text>("显示最高分").text);
		Assert.Equal(1, Count("破记录显示(Clone)"));
		int 子弹1 = Count("子弹1(Clone)");
		Play();
		Run("frames 20");
		Assert.Equal(子弹1, Count("子弹1(Clone)"));

		// Rounds 2 and 3 restart, keep the shown best and die again; the unlock prompt and the
		// settings dialog appear once 死亡次数 reaches 3.
		for (int 局 = 2; 局 <= 3; 局++)
		{
			Assert.Equal(0, Count("付款界面_解锁(Clone)"));
			Run("restart");
			Assert.Equal("最高分：1500", Get<Text>("显示最高分").text);
			Play();
			Run("frames 160");
			Die();
		}
		Assert.Equal(3, PlayerPrefs.GetInt("死亡次数"));
		Assert.Equal(1, Count("付款界面_解锁(Clone)"));
		Assert.Equal(1, Count("设置对话框(Clone)"));
	}

	[Fact]
	public void A_lower_score_keeps_the_record_and_only_listed_death_counts_or_unpaid_players_get_the_prompt()
	{
		Armed(() => { PlayerPrefs.SetInt("Player Score", 2000); PlayerPrefs.SetString("用户名", "wx_1"); PlayerPrefs.SetInt("死亡次数", 3); });
		// Die(1500) under a stored 2000 leaves the record, its upload flag and the banner alone,
		// and with 死亡次数 preset to 3 this death brings no unlock prompt.
		Die(1500);
		Assert.Equal(0, PlayerPrefs.GetInt("最高分未上传"));
		Assert.Equal(2000, PlayerPrefs.GetInt("Player Score"));
		Assert.Equal(0, Count("破记录显示(Clone)"));
		Assert.Equal(0, Count("付款界面_解锁(Clone)"));

		Armed(() => { PlayerPrefs.SetInt("已付款", 1); PlayerPrefs.SetInt("死亡次数", 5); });
		Die();
		Assert.Equal(0, Count("付款界面_解锁(Clone)"));
	}

	[Fact]
	public void Revive_is_priced_by_revive_count_then_counts_down_and_brings_the_plane_back_shielded()
	{
		Armed();
		Die();
		// A countdown spawned by command while dead leaves no clone; the one checked below comes
		// from 准备复活.
		Run("spawn 复活倒计时 0 0");
		Assert.Equal(0, Count("复活倒计时(Clone)"));
		Run("frames 60");
		Run("click 0 -100");
		var 付款 = GameObject.Find("付款界面_复活(Clone)");
		Assert.NotNull(付款);
		Run("frames 1");
		Assert.StartsWith("第1次复活\n1元", Get<Text>("付款界面_复活_文字").text);
		Assert.Equal(1, 付款.GetComponent<付款界面>().确认付款.复活价格);

		Plane.准备复活();
		Assert.Equal(1, Count("复活倒计时(Clone)"));
		// At 130 frames the countdown reads 1 with time still stopped; 115 frames later play
		// resumes with no death counted, the shield on and collisions off.
		Run("frames 130");
		Assert.Equal("1", GameObject.Find("复活倒计时(Clone)").GetComponent<Text>().text);
		Assert.Equal(0, Time.timeScale);
		Run("frames 115");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("0", Get<Text>("Die").text);
		Assert.True(Get<SpriteRenderer>("保护罩").enabled && Plane.碰撞失效);
		Run("frames 60");
		// The revived plane settles at y -468, so an enemy spawned on that spot tests the shield:
		// it holds for 10 frames and is gone 150 frames later, with weapon 1 firing again.
		Assert.Equal(-468, At("飞机").y, 0);
		Run("spawn 敌机 0 -468");
		Run("frames 10");
		Assert.Equal("0", Get<Text>("Die").text);
		Run("frames 150");
		Assert.False(Get<SpriteRenderer>("保护罩").enabled || Plane.碰撞失效);
		Assert.True(Count("子弹1(Clone)") > 0);
		Assert.False(Plane.第一次死亡);
	}

	[Fact]
	public void Paid_players_first_revive_is_free()
	{
		Armed(() => PlayerPrefs.SetInt("已付款", 1));
		Die();
		Assert.Equal(1, Count("消息框_提示可免费复活一次(Clone)"));
		Run("frames 60");
		Run("click 0 -100");
		Assert.Equal(0, Count("付款界面_复活(Clone)"));
		Assert.Equal(1, Count("复活倒计时(Clone)"));
	}

	[Fact]
	public void Black_hole_pulls_shrinks_and_kills_or_lets_go_when_it_leaves()
	{
		Armed();
		// The hole at (100, -468) sits 100 right of the plane's line; within 20 frames the plane
		// is shrunk, turned, dragged right and slowed to speed 4, and 60 frames later it is dead.
		Run("spawn 黑洞 100 -468");
		Run("frames 20");
		var 飞机 = GameObject.Find("飞机").transform;
		Assert.True(飞机.localScale.x < 1 && 飞机.eulerAngles.z != 0 && 飞机.position.x > 0);
		Assert.Equal(4, Plane.speed);
		Run("frames 60");
		Assert.Equal("1", Get<Text>("Die").text);

		Armed();
		Run("spawn 黑洞 100 -468");
		Run("frames 20");
		// Moving the hole to y 2000 takes it away; 100 frames later nobody died and scale 1, angle
		// 0 and speed 8 are back.
		GameObject.Find("黑洞(Clone)").transform.position = new Vector3(0, 2000, 0);
		Run("frames 100");
		Assert.Equal("0", Get<Text>("Die").text);
		Assert.Equal((1f, 0f, 8f), (GameObject.Find("飞机").transform.localScale.x, GameObject.Find("飞机").transform.eulerAngles.z, Plane.speed));
	}

	[Fact]
	public void Meteor_orb_dims_the_map_finds_the_plane_and_grants_the_skill_with_a_pausing_tip()
	{
		Armed();
		Run("spawn 吸收技能 -200 300");
		Run("frames 70");
		Assert.Equal(0.5f, Get<SpriteRenderer>("地图1").color.r);
		// Polls in 10-frame steps, 500 frames at most, until the tip appears; by then the orb is
		// gone, 流星技能 is 1 and time is stopped.
		for (int i = 0; i < 50 && Count("提示吸收了流星技能(Clone)") == 0; i++) Run("frames 10");
		Assert.Equal(1, PlayerPrefs.GetInt("流星技能"));
		Assert.Equal(0, Count("吸收技能(Clone)"));
		Assert.Equal(0, Time.timeScale);
		var 提示 = GameObject.Find("提示吸收了流星技能(Clone)");
		// The tip's collider stays off for its first 180 frames, so a click before then cannot
		// close it.
		Assert.False(提示.GetComponent<BoxCollider2D>().enabled);
		Run("frames 180");
		Assert.True(提示.GetComponent<BoxCollider2D>().enabled);
		Run("click 0 0");
		Run("frames 60");
		Assert.Equal(0, Count("提示吸收了流星技能(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Run("frames 100");
		Assert.Equal(1, Get<SpriteRenderer>("地图1").color.r);
	}

	[Fact]
	public void Second_death_halves_the_volume_and_turns_the_collider_off_without_pausing()
	{
		Armed();
		Die();
		// Revives without payment and dies again 410 frames later; this second death stops no
		// time, halves the volume and raises 复活次数 to 2.
		Plane.准备复活();
		Run("frames 250");
		Run("frames 160");
		Die();
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.False(Plane.碰撞器.enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Get<相机抖动>("Main Camera").复活次数);
	}
}

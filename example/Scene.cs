using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity scene and its prefabs, built in code. Public fields that the scripts leave to the editor
/// are linked by name, as they would be dragged in the inspector. Art and sounds are blank placeholders.
/// </summary>
public static class Scene
{
	public const int UI层 = 5, 飞机层 = 8, 触摸层 = 2, 边界层 = 10, 子弹层 = 11, 烟花层 = 12;
	public static string 连接参数 => Environment.GetEnvironmentVariable("GAME_DB")
		?? "Server=127.0.0.1;Port=3306;Database=game;Uid=game;Pwd=game;SslMode=Disabled;CharSet=utf8mb4";

	static readonly Dictionary<string, UnityEngine.Object> 名字 = new Dictionary<string, UnityEngine.Object>();
	static readonly List<GameObject> 全部 = new List<GameObject>();

	/// <summary>A prefab by name, for the spawn command.</summary>
	public static GameObject 预制体(string name) =>
		名字.TryGetValue(name, out var o) && o is GameObject g && GameObject.Find(name) != g ? g : null;

	/// <summary>
	/// Only root objects are registered by name, and the first one of a name keeps it. Children
	/// such as "文本" stay unregistered, so their shared names never clash.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		else 名字.TryAdd(name, g);
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localScale = new Vector3(1, 1, 1);
		全部.Add(g);
		return g;
	}
	/// <summary>
	/// A prefab replaces any earlier entry of the same name.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var g = Engine.Prefab(name);
		名字[name] = g;
		全部.Add(g);
		return g;
	}
	static GameObject Plain(string name)
	{
		var g = Prefab(name);
		Art(g);
		return g;
	}
	static T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();
	static Sprite Blank(string name) => new Sprite { name = name };
	static SpriteRenderer Art(GameObject g, bool shown = true)
	{
		var r = g.AddComponent<SpriteRenderer>();
		r.sprite = Blank(g.name);
		r.enabled = shown;
		return r;
	}
	static Text Label(GameObject g, string text)
	{
		var t = g.AddComponent<Text>();
		t.text = text;
		return t;
	}
	static BoxCollider2D Box(GameObject g, float w, float h)
	{
		var b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		return b;
	}
	/// <summary>A box on the UI layer, which meets only the tap marks: buttons and dialogs.</summary>
	static BoxCollider2D Button(GameObject g, float w, float h)
	{
		g.layer = UI层;
		return Box(g, w, h);
	}
	static AudioSource Audio(GameObject g)
	{
		var a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip { name = g.name };
		return a;
	}
	static Sprite[] 数字 = Enumerable.Range(0, 10).Select(i => Blank("数字" + i)).ToArray();
	static (Transform[], SpriteRenderer[]) Digits(GameObject owner)
	{
		// Eight slots, so these score displays hold at most eight digits.
		var slots = Enumerable.Range(0, 8).Select(i => Obj(owner.name + "_数字" + i, owner)).ToArray();
		return (slots.Select(s => s.transform).ToArray(), slots.Select(s => Art(s)).ToArray());
	}

	/// <summary>Fills a script's empty public fields from the names given: a GameObject gives itself
	/// or its component of the field's type.</summary>
	static void Link(Component script, IDictionary<string, UnityEngine.Object> names)
	{
		// Fields are matched by exact name. A GameObject given for a component field yields its
		// first component of that type; if it has none, the field stays null.
		foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) != null || !names.TryGetValue(f.Name, out var v)) continue;
			object value = v is GameObject g && typeof(Component).IsAssignableFrom(f.FieldType)
				? g.GetComponents<Component>().FirstOrDefault(f.FieldType.IsInstanceOfType) : v;
			if (f.FieldType.IsInstanceOfType(value)) f.SetValue(script, value);
		}
	}
	/// <summary>
	/// A repeated name makes ToDictionary throw ArgumentException.
	/// </summary>
	static Dictionary<string, UnityEngine.Object> Own(params (string, UnityEngine.Object)[] pairs) =>
		pairs.ToDictionary(p => p.Item1, p => p.Item2);

	/// <summary>Builds the scene into an empty engine; screen 720×1280.</summary>
	public static void Build()
	{
		// Cleared so a rebuild after restart never links to objects from the previous scene.
		名字.Clear();
		全部.Clear();
		// Buttons meet only the tap marks; the plane meets neither, nor the boundaries or its own shots.
		for (int l = 0; l < 32; l++)
		{
			// The UI layer ignores every layer but the touch layer, and the touch layer every
			// layer but UI. The loop covers all 32 layers.
			Physics2D.IgnoreLayerCollision(UI层, l, l != 触摸层);
			Physics2D.IgnoreLayerCollision(触摸层, l, l != UI层);
		}
		Physics2D.IgnoreLayerCollision(飞机层, 边界层);
		Physics2D.IgnoreLayerCollision(飞机层, 子弹层);
		Physics2D.IgnoreLayerCollision(烟花层, 烟花层);

		// Sounds and marks that the scripts only instantiate.
		foreach (var n in "按钮声 冷却完毕音 爆炸声 吸收技能声音 小圆点 雷达1 雷达2 黑色图片 游戏测试 设置对话框 广告".Split(' '))
			Plain(n);
		foreach (var n in "子弹1 子弹2 子弹3 僚机子弹1 僚机子弹2".Split(' '))
			Plain(n).layer = 子弹层;
		// These are sprites, not GameObjects, so linking sets them only into fields whose type
		// accepts a Sprite.
		foreach (var n in new[] { "爆炸1", "爆炸2", "爆炸3", "箭头红", "箭头绿" }) 名字[n] = Blank(n);

		var 触摸点 = Plain("触摸点");
		触摸点.layer = 触摸层;
		Add<CircleCollider2D>(触摸点).radius = 10;

		foreach (var (n, t) in new[] { ("爆炸动画及声音", 0.6f), ("蓝色爆炸", 0.2f), ("粉色爆炸", 0.4f) })
		{
			var p = Prefab(n);
			var e = Add<爆炸动画摧毁>(p);
			e.位置 = p.transform;
			e.贴图 = Art(p);
			e.爆炸动画时长 = t;
		}

		foreach (var (n, text) in new[] { ("消息框_读取中", "读取中..."), ("消息框_读取失败了", "读取失败了"), ("消息框_服务器未连接", "服务器未连接"),
			("消息框_网络不可用", "网络不可用"), ("消息框_服务器连接成功", "连接成功"), ("消息框_服务器连接失败", "连接失败"), ("消息框_提示可免费复活一次", "可免费复活一次") })
		{
			var p = Prefab(n);
			var m = Add<消息框>(p);
			m.位置 = p.transform;
			m.消息 = p;
			m.贴图 = Art(p);
			m.文本 = Label(Obj("文本", p), text);
		}

		var 连接中 = Prefab("消息框_服务器连接中");
		var 连接中框 = Add<消息框_服务器连接中>(连接中);
		连接中框.位置 = 连接中.transform;
		连接中框.贴图 = Art(连接中);
		连接中框.文本 = Label(Obj("文本", 连接中), "服务器连接中");
		连接中框.点 = Enumerable.Range(0, 3).Select(i => Art(Obj("点", 连接中, 20 * i))).ToArray();

		// 问号 is null for the revive dialog (类型 2) and 僚机解锁 exists only for 类型 1. This matches what
		// 付款界面 touches for each type.
		foreach (var (n, 类型) in new[] { ("付款界面_解锁", 0), ("付款界面_僚机", 1), ("付款界面_复活", 2) })
		{
			var p = Prefab(n);
			// z −20 puts dialogs nearer the camera (z −100) than the play area at 0.
			p.transform.localPosition = new Vector3(0, 0, -20);
			Button(p, 600, 800);
			var d = Add<付款界面>(p);
			d.类型 = 类型;
			d.图片 = Art(p);
			d.问号 = 类型 == 2 ? null : Art(Obj("问号", p));
			d.文字 = Label(Obj(n + "_文字", p), "");
			d.僚机解锁 = 类型 == 1 ? Label(Obj("僚机解锁", p), "解锁僚机") : null;
			d.活动内容 = Label(Obj("活动内容", p), "");
			d.确认付款 = Add<确认付款>(Obj("确认付款", p));
		}
		名字["解锁提示"] = 名字["付款界面_解锁"];

		foreach (var (n, 类型) in new[] { ("重新开始游戏对话框_读取数据成功", false), ("重新开始游戏对话框_地狱模式", true) })
		{
			var p = Prefab(n);
			p.transform.localPosition = new Vector3(0, 0, -20);
			Button(p, 500, 300);
			Art(p);
			Add<取消重新开始>(p).类型 = 类型;
		}
		var 退出 = Prefab("退出游戏对话框");
		退出.transform.localPosition = new Vector3(0, 0, -20);
		Button(退出, 500, 300);
		Art(退出);
		Add<取消退出游戏>(退出);

		var 说明 = Prefab("僚机使用说明");
		说明.transform.localPosition = new Vector3(0, 0, -20);
		Button(说明, 600, 800);
		var 说明界面 = Add<游戏说明界面>(说明);
		说明界面.贴图 = Art(说明);
		说明界面.文字 = Label(Obj("说明文字", 说明), "按住僚机按钮蓄力，召唤僚机助战");

		Add<破记录显示>(Prefab("破记录显示")).gameObject.AddComponent<Text>().text = "新纪录！";

		var 倒计时 = Prefab("复活倒计时");
		var 倒计时脚本 = Add<复活倒计时>(倒计时);
		倒计时脚本.位置 = 倒计时.transform;
		倒计时脚本.文本 = Label(倒计时, "3");
		倒计时脚本.AS = Audio(倒计时);
		倒计时脚本.倒计时_开始 = new AudioClip { name = "倒计时_开始" };

		var gameOver = Prefab("GameOver");
		gameOver.transform.localPosition = new Vector3(0, 0, -10);
		var 结束信息 = Obj("Game Over", gameOver, 0, 200);
		Add<游戏结束显示信息>(结束信息).文本 = Label(结束信息, "");
		var 复活 = Obj("复活按钮", gameOver, 0, -100);
		Button(复活, 120, 120);
		Art(复活);
		var 复活脚本 = Add<复活按钮>(复活);
		复活脚本.位置 = 复活.transform;
		复活脚本.阴影位置 = Obj("阴影", gameOver, 0, -100, 1).transform;
		var 朋友圈 = Obj("朋友圈及重新开始", gameOver, 0, -300);
		Add<显示朋友圈及重新开始>(朋友圈).文本 = Label(朋友圈, "分享到朋友圈    重新开始");
		var 复活提示 = Obj("复活提示", gameOver, 0, -200);
		Label(复活提示, "点击复活，继续游戏");
		Add<复活提示显示>(复活提示).系数 = 1;
		var 分数图 = Add<显示分数_图片版>(Obj("分数", gameOver, 0, 100));
		(分数图.数字贴图位置, 分数图.数字贴图) = Digits(分数图.gameObject);
		分数图.数字 = 数字;
		分数图.间距 = 40;

		// With a parent it builds the demo copy shown in the tip dialog, which has no collider.
		// Without a parent it builds a prefab with a collider, whose layer marks it as an escort's
		// shot or not.
		GameObject Meteor(string name, GameObject parent, bool 僚机子弹)
		{
			var p = parent == null ? Prefab(name) : Obj(name, parent);
			p.layer = 僚机子弹 ? 子弹层 : 0;
			var 光点 = Enumerable.Range(0, 3).Select(i => Obj("光点", p, 0, 10 * i)).ToArray();
			foreach (var s in 光点) Art(s);
			if (parent != null)
			{
				var demo = Add<流星弹_演示>(p);
				(demo.位置, demo.光点位置, demo.贴图) = (p.transform, 光点.Select(s => s.transform).ToArray(), Art(p));
				return p;
			}
			var m = Add<流星弹>(p);
			(m.位置, m.光点位置, m.贴图, m.碰撞器) = (p.transform, 光点.Select(s => s.transform).ToArray(), Art(p), Box(p, 20, 40));
			m.作为僚机子弹 = 僚机子弹;
			return p;
		}
		Meteor("流星弹", null, false);
		Meteor("僚机子弹3", null, true);

		var 提示 = Prefab("提示吸收了流星技能");
		提示.transform.localPosition = new Vector3(0, 0, -20);
		// The full-screen collider starts disabled, so the tip takes no taps as built.
		Button(提示, 720, 1280).enabled = false;
		var 提示脚本 = Add<吸收技能提示>(提示);
		提示脚本.黑图 = Art(提示);
		提示脚本.按钮 = Art(Obj("我知道了", 提示, 0, -300));
		提示脚本.文本1 = Label(Obj("文本1", 提示, 0, 200), "吸收了流星技能");
		提示脚本.文本2 = Label(Obj("文本2", 提示, 0, -300), "我知道了");
		提示脚本.流星 = new[] { Meteor("流星弹_演示", 提示, false).GetComponent<SpriteRenderer>() };

		var 吸收 = Prefab("吸收技能");
		var 吸收脚本 = Add<吸收技能>(吸收);
		吸收脚本.位置 = 吸收.transform;
		吸收脚本.贴图 = Art(吸收);
		吸收脚本.贴图位置 = Obj("光圈", 吸收).transform;
		吸收脚本.粒子系统对象 = Obj("粒子系统", 吸收);
		Add<ParticleSystem>(吸收脚本.粒子系统对象);
		吸收脚本.位置_粒子系统 = 吸收脚本.粒子系统对象.transform;

		foreach (var (n, 弹头) in new[] { ("烟花", false), ("烟花弹", true) })
		{
			var p = Prefab(n);
			p.layer = 烟花层;
			Add<ParticleSystem>(p);
			var 弹 = Add<烟花弹>(p);
			弹.弹头 = 弹头;
			弹.碰撞器 = Add<CircleCollider2D>(p);
			弹.碰撞器.radius = 10;
			弹.位置_粒子系统 = p.transform;
			var 弹体 = Obj("弹体", p);
			弹.位置 = 弹体.transform;
			弹.贴图 = Art(弹体);
		}

		var 飞镖 = Prefab("飞镖");
		Art(飞镖);
		Box(飞镖, 20, 20);
		Add<飞镖>(飞镖).位置 = 飞镖.transform;

		var 白云 = Prefab("白云");
		var 白云脚本 = Add<白云>(白云);
		(白云脚本.位置, 白云脚本.贴图, 白云脚本.白云_1) = (白云.transform, Art(白云), Blank("白云_1"));

		Add<动态模糊>(Prefab("动态模糊"));

		var 敌机 = Plain("敌机");
		敌机.tag = "敌机";
		Box(敌机, 80, 80);
		var 黑洞 = Plain("黑洞");
		黑洞.tag = "黑洞";
		Add<CircleCollider2D>(黑洞).radius = 150;

		var 排行榜 = Prefab("排行榜");
		排行榜.transform.localPosition = new Vector3(0, 0, -20);
		Art(排行榜);
		var 榜 = Add<全国排行榜>(排行榜);
		榜.位置 = 排行榜.transform;
		榜.排行榜_放大头像_位置 = Obj("放大头像", 排行榜).transform;
		(榜.显示行数, 榜.从第n行显示起) = (10, 0);
		(榜.我的排名, 榜.序号, 榜.昵称, 榜.分数) = (Label(Obj("我的排名", 排行榜, 0, -400), ""), Label(Obj("序号", 排行榜, -250), ""),
			Label(Obj("昵称", 排行榜, -50), ""), Label(Obj("分数", 排行榜, 200), ""));
		(榜.箭头贴图_左, 榜.箭头贴图_右) = (Art(Obj("左箭头", 排行榜, -200, -500)), Art(Obj("右箭头", 排行榜, 200, -500)));
		(榜.金, 榜.银, 榜.铜) = (Art(Obj("金", 排行榜, -300, 300)), Art(Obj("银", 排行榜, -300, 250)), Art(Obj("铜", 排行榜, -300, 200)));
		榜.排行榜头像 = Enumerable.Range(0, 10).Select(i =>
		{
			// Rows are 50 units apart from y 300, so row 9 sits at −150. The ten rows match 显示行数.
			var 头像 = Add<排行榜头像>(Obj("头像" + i, 排行榜, -150, 300 - 50 * i));
			(头像.头像, 头像.男, 头像.女) = (Art(头像.gameObject, false), Blank("男"), Blank("女"));
			return 头像;
		}).ToArray();

		// The scene.
		var camera = Obj("Main Camera", null, 0, 0, -100);
		// This is half of the 1280 screen height, so on 720×1280 one world unit is one pixel. The
		// screen then spans x ±360 and y ±640.
		Add<Camera>(camera).orthographicSize = 640;
		// 付款界面 falls back to this price when PlayerPrefs holds no 解锁价格.
		Add<相机抖动>(camera).解锁价格 = 6;
		Add<动态音乐>(camera);
		(名字["相机"], 名字["相机抖动"]) = (camera, camera);

		var 地图 = Obj("地图1", null, 0, 0, 10);
		Add<地图1>(地图).贴图 = Art(地图);

		// Each starts as "0", so 僚机 can parse the 敌机位置 texts as floats before anything writes
		// them.
		foreach (var n in "游戏记录 Die 敌机位置1_x 敌机位置1_y 敌机位置2_x 敌机位置2_y 退出游戏对话框在场".Split(' ')) Label(Obj(n), "0");
		名字["游戏分数记录"] = 名字["游戏记录"];
		Label(Obj("ConPar"), 连接参数);
		Label(Obj("ConPar_Web"), 连接参数);

		var 飞机 = Obj("飞机", null, 0, -468);
		飞机.layer = 飞机层;
		var plane = Add<PlaneMove>(飞机);
		plane.位置 = 飞机.transform;
		plane.贴图 = Art(飞机);
		plane.碰撞器 = Add<CircleCollider2D>(飞机);
		(plane.碰撞器.radius, plane.碰撞器.enabled) = (40, false);
		(plane.触摸移动速度, plane.触摸优化偏移_x, plane.触摸优化偏移_y) = (20, 60, 120);
		plane.引擎位置 = Obj("引擎", 飞机, 0, -64.6f).transform;
		Art(plane.引擎位置.gameObject);
		var 罩 = Obj("保护罩", 飞机);
		Add<保护罩>(罩).贴图 = Art(罩);
		名字["保护罩"] = 罩;
		foreach (var (n, x, y) in new[] { ("", 0, 60), ("_1", -25, 40), ("_2", 25, 40) })
		{
			名字["GunWeapon" + n] = Obj("GunWeapon" + n, 飞机, x, y);
			// Set here so the final pass, where 子弹 maps to 子弹2, leaves this field alone.
			Add<GunWeapon>(名字["GunWeapon" + n].As<GameObject>()).子弹 = 名字["子弹1"];
			名字["加特林子弹" + n] = Obj("加特林子弹" + n, 飞机, x, y);
			Add<加特林子弹>(名字["加特林子弹" + n].As<GameObject>()).子弹 = 名字["子弹3"];
		}
		名字["发射子弹中"] = Obj("发射子弹中", 飞机, 0, 60);
		Add<发射子弹中>(名字["发射子弹中"].As<GameObject>());
		名字["发射子弹左"] = Obj("发射子弹左", 飞机, -25, 40);
		// Positive Z turns the left gun outward to the left; the right gun gets −15 to turn
		// outward to the right.
		Add<发射子弹左>(名字["发射子弹左"].As<GameObject>()).transform.Rotate(0, 0, 15);
		名字["发射子弹右"] = Obj("发射子弹右", 飞机, 25, 40);
		Add<发射子弹右>(名字["发射子弹右"].As<GameObject>()).transform.Rotate(0, 0, -15);
		名字["子弹"] = 名字["子弹2"];
		foreach (var (n, 左) in new[] { ("僚机1", true), ("僚机2", false) })
		{
			var g = Obj(n, 飞机, 左 ? -100 : 100, -300);
			var w = Add<僚机>(g);
			(w.位置, w.贴图, w.AS, w.咻, w.位置左, w.助力时间) = (g.transform, Art(g, false), Audio(g), new AudioClip { name = "咻" }, 左, 10);
			// Registered under both spellings so fields named 僚机_1 and 僚机_2 link as well.
			名字[n] = 名字[左 ? "僚机_1" : "僚机_2"] = g;
		}

		for (int i = 1; i <= 3; i++)
		{
			// Three buttons stacked at y −150, −250 and −350 on the right edge.
			var b = Obj("切换弹种" + i, null, 290, -50 - 100 * i);
			Button(b, 80, 80);
			Add<Image>(b);
			var 文字 = Obj("文字", b);
			var 外发光 = Obj("文字_外发光", b);
			var 粒子 = Obj("粒子系统", b);
			(Art(文字).color, Art(外发光, false).color) = (new Color(0.2f, 0.2f, 0.2f, 1), new Color(1, 1, 1, 1));
			Add<ParticleSystem>(粒子).emitting = false;
			(名字["弹种" + i], 名字[$"弹种{i}_Image"], 名字[$"弹种{i}_文字"], 名字[$"弹种{i}_文字_外发光"], 名字["粒子系统" + i]) = (b, b, 文字, 外发光, 粒子);
		}
		Component[] 切换弹种 = { Add<切换弹种1>(名字["弹种1"].As<GameObject>()), Add<切换弹种2>(名字["弹种2"].As<GameObject>()), Add<切换弹种3>(名字["弹种3"].As<GameObject>()) };
		// Each weapon button is linked to its own image and texts first. The final pass then skips
		// these fields because they are no longer null.
		for (int i = 1; i <= 3; i++)
			Link(切换弹种[i - 1], Own(("Image", 名字["弹种" + i]), ("文字", 名字[$"弹种{i}_文字"]), ("文字_外发光", 名字[$"弹种{i}_文字_外发光"])));

		var 僚机按钮 = Obj("僚机按钮", null, 290, -480);
		Button(僚机按钮, 100, 100);
		var 彩环 = Obj("彩环", 僚机按钮);
		var 按钮 = Add<僚机按钮>(僚机按钮);
		(按钮.位置, 按钮.位置_彩环, 按钮.彩环, 按钮.Image, 按钮.AS) = (僚机按钮.transform, 彩环.transform, Art(彩环), Add<Image>(彩环), Audio(僚机按钮));
		(按钮.爆发, 按钮.蓄力, 按钮.秒表20S) = (new AudioClip { name = "爆发" }, new AudioClip { name = "蓄力" }, new AudioClip { name = "秒表20S" });
		名字["小红点_僚机"] = Obj("小红点_僚机", 僚机按钮, 40, 40);
		Art(名字["小红点_僚机"].As<GameObject>(), false);

		var 开始 = Obj("开始暂停按钮", null, -300, 590);
		Button(开始, 80, 80);
		Add<游戏开始与暂停>(开始);
		名字["游戏开始与暂停"] = 开始;
		var 最高分 = Obj("显示最高分", null, 0, 560);
		Add<显示最高分>(最高分).文字 = Label(最高分, "");
		var 得分 = Obj("得分显示", null, 200, 600);
		var 动画版 = Add<显示分数_动画版>(得分);
		动画版.得分 = Obj("得分", 得分).transform;
		(动画版.数字贴图位置, 动画版.数字贴图) = Digits(得分);
		(动画版.数字, 动画版.间距) = (数字, 30);

		var 数据库 = Obj("连接数据库");
		Add<连接数据库>(数据库).记录用时 = true;
		(数据库.AddComponent<随机注册用户>().长度, 数据库.GetComponent<随机注册用户>().插入数) = (8, 20);
		Add<网站水印>(Obj("网站二维码", null, -300, -600));

		Add<地狱模式Text>(Obj("地狱模式Text", null, 0, 100)).gameObject.AddComponent<Text>();
		Add<子弹样式1Text>(Obj("子弹样式1Text", null, 0, 50)).gameObject.AddComponent<Text>();
		Add<子弹样式2Text>(Obj("子弹样式2Text", null, 0, 0)).gameObject.AddComponent<Text>();
		Add<子弹样式3Text>(Obj("子弹样式3Text", null, 0, -50)).gameObject.AddComponent<Text>();
		// Same x and y as the escort button but one unit nearer the camera, so the lock lies over
		// it.
		Add<锁>(Obj("锁", null, 290, -480, -1)).gameObject.AddComponent<SpriteRenderer>();
		Add<小红点>(Obj("小红点", null, -260, 620)).gameObject.AddComponent<SpriteRenderer>();
		Add<温馨提示按钮>(Obj("温馨提示按钮", null, -300, 290)).gameObject.AddComponent<Image>();
		var 支持 = Obj("支持界面信息", null, 0, -150);
		Add<支持界面信息>(支持).文字 = Label(支持, "感谢支持");
		Add<UI位置>(Obj("UI"));
		// At y ±700 the boundaries sit just beyond the screen edge at ±640.
		foreach (var (n, y) in new[] { ("边界上", 700), ("边界下", -700) })
		{
			var g = Obj(n, null, 0, y);
			(g.tag, g.layer) = ("边界", 边界层);
			Box(g, 800, 20);
			Add<边界>(g);
		}
		foreach (var (n, y) in new[] { ("登录按钮", 490), ("查看排行榜按钮", 390) })
		{
			var g = Obj(n, null, -300, y);
			Button(g, 80, 80);
			Art(g);
		}
		Add<登录按钮>(名字["登录按钮"].As<GameObject>());
		Add<查看排行榜按钮>(名字["查看排行榜按钮"].As<GameObject>());

		// This pass fills only fields that are still null, so every value set above by hand
		// survives it.
		foreach (var g in 全部)
			foreach (var s in g.GetComponents<MonoBehaviour>()) Link(s, 名字);
	}

	static T As<T>(this UnityEngine.Object o) where T : UnityEngine.Object => (T)o;
}

/*
 * Moves the player's plane on each tick of a repeating 刷新 call. Depending on the 测试 flag, the
 * plane either follows a touch or mouse point at a capped speed, or is driven by W/A/S/D keys;
 * 判断是否开启测试 clears the flag once PlayerPrefs "测试模式" is 1. A collision either starts a black-hole
 * sequence or calls 死亡 directly. In that sequence 落向黑洞 spins and shrinks the plane until 死亡, 逃离黑洞
 * or 恢复状态 ends it. 死亡 stops 刷新 and the active weapons, hides the plane, spawns game-over objects
 * and counts deaths in PlayerPrefs. 复活 reverses this, restarts the weapons and flies the plane in
 * from below through 出生.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneMove : MonoBehaviour
{
	public Transform 位置;
	public Transform 引擎位置;
	public SpriteRenderer 贴图;
	public CircleCollider2D 碰撞器;
	public Camera 相机;
	public Object 爆炸动画及声音;
	public Object 触摸点;
	public Object GameOver;
	public Object GameOver_无朋友圈;
	public Object GameOver_有朋友圈;
	public Object 黑色图片;
	public Object 游戏测试;
	public Object 解锁提示;
	public Object 设置对话框;
	public Object 复活倒计时;
	public Text Die;
	//用于标记是否死亡（0为未死亡，1为已死亡）
	public Text 游戏记录;
	public 发射子弹中 发射子弹中;
	public 发射子弹左 发射子弹左;
	public 发射子弹右 发射子弹右;
	public GunWeapon GunWeapon;
	public GunWeapon GunWeapon_1;
	public GunWeapon GunWeapon_2;
	public 加特林子弹 加特林子弹;
	public 加特林子弹 加特林子弹_1;
	public 加特林子弹 加特林子弹_2;
	public 切换弹种1 切换弹种1;
	//用于关联子弹中心发射
	public 切换弹种2 切换弹种2;
	//用于关联子弹4向发射
	public 切换弹种3 切换弹种3;
	//用于关联加特林左右扰动发射
	public 保护罩 保护罩;
	//发射信号用于进入时保护
	public 僚机按钮 僚机按钮;
	public 僚机 僚机1;
	//用于关联2只僚机，执行僚机的相关动作
	public 僚机 僚机2;
	public 游戏开始与暂停 游戏开始与暂停;
	public 相机抖动 相机抖动;
	public 连接数据库 连接数据库;
	public float speed = 8f;
	public float 触摸移动速度;
	//当按住屏幕时飞机的自动移动速度
	public float 触摸优化偏移_x;
	//优化仅当性能不足导致实际触摸有所偏移时，对偏移进行补偿（1080P设备上）
	public float 触摸优化偏移_y;
	//同上
	public float 鼠标偏移_x;
	//由于鼠标在PC上非常精确，一般不需要优化，但为预留选项，仍提供调节变量（调试用）
	public float 鼠标偏移_y;
	//用于在PC上调节偏移
	public bool 碰撞失效;
	//用于在游戏开始时，取消碰撞，提供3秒的保护
	public bool 不限制复活次数;
	//当区分朋友圈选项为无时，置此值为1，按无限次数复活付费
	float x, y, dx, dy, c, d, e;
	//e用于优化左右手变化过渡状态，使转换过程更加自然平滑
	float s, 点击位置_x, 点击位置_y, 触摸优化偏移y, 触摸优化偏移x;
	float 屏幕高, 屏幕宽, 屏幕高的一半;
	float 旋转, 黑洞吸入速度, 黑洞吸入速度_x, 黑洞吸入速度_y, 黑洞位置_x, 黑洞位置_y, 记录_speed, 记录_触摸移动速度;
	int a = 0;
	int b = 0;
	int i = 0;
	int j = 0;
	int 延时移动;
	int 鼠标延时移动;
	bool 启用鼠标移动;
	bool 左手操作;
	bool 落入黑洞;
	bool 反转;
	bool 延时访问数据库;
	bool 测试 = true;
	string 用户名;
	public bool 第一次死亡 = true;
	//第2次死亡直接刷新页面，第一次死亡弹出支付窗口
	void Start()
	{
		// Saved so the black-hole code can restore speed and 触摸移动速度 after dividing them by 2 and
		// 5.
		记录_speed = speed;
		记录_触摸移动速度 = 触摸移动速度;
		屏幕高 = Screen.height;
		屏幕宽 = Screen.width;
		// Half the world-space view height for a view 720 units wide (x from -360 to 360); a
		// 1080x1920 portrait screen gives 360*1920/1080 = 640.
		屏幕高的一半 = 360f * 屏幕高 / 屏幕宽;
		//根据屏幕高度比例，得到对相机在Y轴范围的修正范围，正上方为屏幕高的一半
		触摸优化偏移x = 触摸优化偏移_x;
		触摸优化偏移y = 触摸优化偏移_y;
		Die.text = 0.ToString();
		// 刷新 runs about every 17 ms, roughly 60 times a second, separate from Update; 死亡 cancels
		// it and 复活 restarts it.
		InvokeRepeating("刷新", 0, 0.017f);
		Invoke("判断是否开启测试", 0.2f);
		// An unset "测试模式" reads as 0 and spawns 游戏测试; 设置测试 later stores 1 and enables the collider
		// itself.
		if (PlayerPrefs.GetInt("测试模式") == 0)
		{
			Instantiate(游戏测试);
		}
		else
		{
			碰撞器.enabled = true;
		}
		// "左手操作" equal to 0, the default, keeps the x offset positive; any other value negates it.
		// 操作模式切换 repeats this check.
		if (PlayerPrefs.GetInt("左手操作") == 0)
		{
			触摸优化偏移_x = 触摸优化偏移x;
			左手操作 = true;
		}
		else
		{
			触摸优化偏移_x = -触摸优化偏移x;
			左手操作 = false;
		}
		if (PlayerPrefs.GetString("朋友圈") == "无")
		{
			不限制复活次数 = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Every fifth frame, the touch delay resets when no finger is down, so the next touch
		// waits again. The same pass counts 延时访问数据库 down: it clears after 24 passes, which is 120
		// frames.
		i = i + 1;
		if (i == 5)
		{
			if (Input.touchCount == 0)
			{
				延时移动 = 0;
			}
			if (延时访问数据库)
			{
				j += 1;
				if (j == 24)
				{
					j = 0;
					延时访问数据库 = false;
				}
			}
			i = 0;
		}
	}
	void 刷新()
	{
		if (!测试)
		{
			//修改该处可调节触摸灵敏度，同时修改相机抖动脚本中壁纸界面偏移比例
			if (Input.touchCount > 0)
			{
				// For the first 10 ticks of a touch the counter only rises, so a short tap does
				// not move the plane.
				if (延时移动 < 10)
				{
					延时移动++;
				}
				if (延时移动 >= 10)
				{
					点击位置_x = 相机.ScreenToWorldPoint(Input.GetTouch(0).position).x;
					点击位置_y = 相机.ScreenToWorldPoint(Input.GetTouch(0).position).y;
					// Vector from the offset touch point to the plane; it is negated below to move
					// toward the finger.
					x = 位置.position.x - 点击位置_x - 触摸优化偏移_x;
					y = 位置.position.y - 点击位置_y - 触摸优化偏移_y;
					//当移动速度达到相对触摸位置最大值时，固定速度移动飞机
					if (Mathf.Abs(x) > 触摸移动速度 || Mathf.Abs(y) > 触摸移动速度)
					{
						// The step is capped when either axis exceeds the cap, and its length is
						// the full cap. For example, with 触摸移动速度 8 and x=30, y=40: c=50, dx=-4.8,
						// dy=-6.4.
						c = Mathf.Sqrt(x * x + y * y);
						dx = -触摸移动速度 * x / c;
						dy = -触摸移动速度 * y / c;
						位置.position = new Vector3(位置.position.x + dx, 位置.position.y + dy, 0);
					}//当移动速度小于来自触摸位置的最大速度时，实现快速响应，并且强制停留在飞机的正上方
					else
					{
						// While the plane is in the black hole, snapping is suppressed so the pull
						// in 落向黑洞 is not undone; capped steps still apply, at the reduced speed.
						if (!落入黑洞)
						{
							位置.position = 相机.ScreenToWorldPoint(Input.GetTouch(0).position) + new Vector3(触摸优化偏移_x, 触摸优化偏移_y, 100);
						}
					}
				}
				//以下强制购买页面在可视区域内，由于飞机在右下角，触摸响应比同一滑动距离的上下、左右移动，偏移量会有不同，故对于上下左右分别进行了控制，强制全部可见。
				d = 相机.ScreenToWorldPoint(Input.GetTouch(0).position).y + 屏幕高的一半;
				//y轴控制目前为1.5倍强制显示，视野靠上，强制可见
				if (d < 触摸优化偏移y / 1.5f)
				{
					// d is the touch height above the bottom edge. Below base/1.5 the y offset
					// shrinks to 1.5*d: with a base of 150 and d=60, the offset becomes 90,
					// keeping the plane on screen.
					触摸优化偏移_y = 1.5f * d;
				}
				else
				{
					触摸优化偏移_y = 触摸优化偏移y;
				}
				//x轴控制目前为2倍强制显示
				if (左手操作)
				{
					// e is the distance from the left edge. Within twice the base, the offset
					// becomes e minus base and goes negative: base 100 and e=50 give -50.
					e = 相机.ScreenToWorldPoint(Input.GetTouch(0).position).x + 360;
					if (e < 2 * 触摸优化偏移x)
					{
						触摸优化偏移_x = e - 触摸优化偏移x;
					}
					else
					{
						触摸优化偏移_x = 触摸优化偏移x;
					}
				}
				else
				{
					// Mirror of the left-hand case, measured from the right edge: base 100 and
					// e=50 give 50 instead of -100.
					e = 360 - 相机.ScreenToWorldPoint(Input.GetTouch(0).position).x;
					if (e < 2 * 触摸优化偏移x)
					{
						触摸优化偏移_x = 触摸优化偏移x - e;
					}
					else
					{
						触摸优化偏移_x = -触摸优化偏移x;
					}

				}
			}
		}
		else
		{
			// Each held key moves the plane speed units per tick along its own rotated axes.
			// Bounds are checked before the step, so the plane can overshoot ±屏幕高的一半 or ±340 by
			// one step.
			if (Input.GetKey(KeyCode.W))
			{
				if (位置.position.y <= 屏幕高的一半)
				{
					位置.Translate(0, speed, 0, Space.Self);
				}
			}
			if (Input.GetKey(KeyCode.S))
			{
				if (位置.position.y >= -屏幕高的一半)
				{
					位置.Translate(0, -speed, 0, Space.Self);
				}
			}
			if (Input.GetKey(KeyCode.D))
			{
				if (位置.position.x <= 340)
				{
					位置.Translate(speed, 0, 0, Space.Self);
				}
			}
			if (Input.GetKey(KeyCode.A))
			{
				if (位置.position.x >= -340)
				{
					位置.Translate(-speed, 0, 0, Space.Self);
				}
			}
			if (Input.GetKey(KeyCode.Space))
			{
				// Once Space is pressed, mouse following stays on; nothing here turns it off.
				启用鼠标移动 = true;
			}
			if (启用鼠标移动 && Input.GetMouseButton(0))
			{
				if (鼠标延时移动 < 10)
				{
					鼠标延时移动++;
				}
				if (鼠标延时移动 >= 10)
				{
					点击位置_x = 相机.ScreenToWorldPoint(Input.mousePosition).x;
					点击位置_y = 相机.ScreenToWorldPoint(Input.mousePosition).y;
					// The mouse steers only while the pointer lies inside the 720-wide view and
					// the vertical half-height bounds.
					if (点击位置_x <= 360 && 点击位置_x >= -360 && 点击位置_y <= 屏幕高的一半 && 点击位置_y >= -屏幕高的一半)
					{
						x = 位置.position.x - 点击位置_x - 鼠标偏移_x;
						y = 位置.position.y - 点击位置_y - 鼠标偏移_y;
						//当移动速度达到相对触摸位置最大值时，固定速度移动飞机
						if (Mathf.Abs(x) > 触摸移动速度 || Mathf.Abs(y) > 触摸移动速度)
						{
							c = Mathf.Sqrt(x * x + y * y);
							dx = -触摸移动速度 * x / c;
							dy = -触摸移动速度 * y / c;
							位置.position = new Vector3(位置.position.x + dx, 位置.position.y + dy, 0);
						}//当移动速度小于来自触摸位置的最大速度时，实现快速响应，并且强制停留在飞机的正上方
						else
						{
							if (!落入黑洞)
							{
								位置.position = 相机.ScreenToWorldPoint(Input.mousePosition) + new Vector3(鼠标偏移_x, 鼠标偏移_y, 100);
							}
						}
					}
				}

			}
		}
		// This runs in both input modes, spawning the touch marker at the press point.
		if (Input.GetMouseButtonDown(0))
		{
			Instantiate(触摸点, 相机.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 100), Quaternion.identity);
		}//触摸显示效果
		if (Input.GetMouseButtonUp(0))
		{
			// Resetting on release makes the next mouse press wait 10 ticks again.
			鼠标延时移动 = 0;
		}
	}
	public void 操作模式切换()//通过写入偏移和修改操纵模式实现
	{
		if (PlayerPrefs.GetInt("左手操作") == 0)
		{
			触摸优化偏移_x = 触摸优化偏移x;
			左手操作 = true;
		}
		else
		{
			触摸优化偏移_x = -触摸优化偏移x;
			左手操作 = false;
		}
	}
	void OnCollisionEnter2D(Collision2D co)
	{
		if (!落入黑洞 && !碰撞失效)
		{
			if (co.gameObject.tag == "黑洞")
			{
				// Picks a random spin of ±10 degrees per 落向黑洞 step.
				if (Random.Range(0, 2) == 0)
				{
					旋转 = 10f;
				}
				else
				{
					旋转 = -10f;
				}
				s = 1;
				触摸移动速度 = 触摸移动速度 / 5f;
				speed = speed / 2f;
				黑洞吸入速度 = 1.2f;//黑洞吸入速度初始值，自定义
				黑洞位置_x = co.gameObject.transform.position.x;
				黑洞位置_y = co.gameObject.transform.position.y;
				x = 位置.position.x - 黑洞位置_x;
				y = 位置.position.y - 黑洞位置_y;
				c = Mathf.Sqrt(x * x + y * y);
				// The plane is pulled 1.2 units per step toward the hole's centre; an offset of
				// (30, 40) from the hole gives a pull of (-0.72, -0.96).
				黑洞吸入速度_x = -黑洞吸入速度 * x / c;
				黑洞吸入速度_y = -黑洞吸入速度 * y / c;
				落入黑洞 = true;
				// The fall repeats every 20 ms, and 恢复状态 ends the episode after 2.5 s regardless
				// of contact.
				InvokeRepeating("落向黑洞", 0, 0.02f);
				Invoke("恢复状态", 2.5f);//落入黑洞的时间
			}
			else
			{
				死亡();
			}
		}
	}
	void OnCollisionExit2D(Collision2D co)
	{
		if (!碰撞失效 && co.gameObject.tag == "黑洞")
		{
			// Losing contact with the hole swaps the falling loop for the recovery loop.
			CancelInvoke("落向黑洞");
			InvokeRepeating("逃离黑洞", 0, 0.02f);
		}
	}
	void 落向黑洞()
	{
		位置.Rotate(0, 0, 旋转);
		位置.position = new Vector3(位置.position.x + 黑洞吸入速度_x, 位置.position.y + 黑洞吸入速度_y, 0);
		位置.localScale = new Vector3(s, s, 1);
		// Scale drops 0.01 per step from 1. Reaching 0.4 takes 60 steps, about 1.2 s, which is
		// before 恢复状态 fires; at that point the plane dies and its transform and speeds are reset.
		if (s > 0.4f)
		{
			s = s - 0.01f;
		}
		else
		{
			死亡();
			位置.rotation = Quaternion.identity;
			位置.localScale = new Vector3(1, 1, 1);
			触摸移动速度 = 记录_触摸移动速度;
			speed = 记录_speed;
			落入黑洞 = false;
			CancelInvoke("落向黑洞");
		}

	}
	void 逃离黑洞()
	{
		// eulerAngles.z lies in 0 to 360, so spinning continues until the angle falls between 0
		// and 10, then snaps to zero.
		if (Mathf.Abs(位置.eulerAngles.z) > 10)
		{
			位置.Rotate(0, 0, 旋转);
		}
		else
		{
			位置.rotation = Quaternion.identity;
		}
		if (s < 1)
		{
			s = s + 0.01f;
		}
		else
		{
			s = 1;
		}
		位置.localScale = new Vector3(s, s, 1);
		if (落入黑洞 = 位置.eulerAngles.z == 0 && s == 1)
		{
			触摸移动速度 = 记录_触摸移动速度;
			speed = 记录_speed;
			落入黑洞 = false;
			CancelInvoke("逃离黑洞");
		}
	}
	void 恢复状态()
	{
		// Runs 2.5 s after entering the hole and resets everything, even mid-fall or mid-escape.
		位置.rotation = Quaternion.identity;
		位置.localScale = new Vector3(1, 1, 1);
		触摸移动速度 = 记录_触摸移动速度;
		speed = 记录_speed;
		落入黑洞 = false;
		CancelInvoke("逃离黑洞");
		CancelInvoke("落向黑洞");
	}
	public void 复活()
	{
		// Reverses 死亡: restores full alpha, puts the engine back under the plane, sets Die to "0"
		// and restarts 刷新.
		贴图.color = new Color(1, 1, 1, 1);
		引擎位置.localPosition = new Vector3(0, -64.6f, 0);
		Die.text = 0.ToString();
		InvokeRepeating("刷新", 0, 0.017f);
		PlayerPrefs.SetInt("黑色图片在场", 0);
		// Only weapon sets whose flag is 1 restart, matching those 死亡 cancelled.
		if (切换弹种1.弹种1 == 1)
		{
			GunWeapon.发射();
			GunWeapon_1.发射();
			GunWeapon_2.发射();
		}
		if (切换弹种2.弹种2 == 1)
		{
			发射子弹中.发射();
			发射子弹左.发射();
			发射子弹右.发射();
		}
		if (切换弹种3.弹种3 == 1)
		{
			if (Random.Range(0, 2) == 0)
			{
				反转 = true;
			}
			else
			{
				反转 = false;
			}
			加特林子弹.发射(反转);
			加特林子弹_1.发射(反转);
			加特林子弹_2.发射(反转);
		}
		// The plane starts at y=-700; 出生 moves it up 4 units per tick for 58 ticks, 232 units in
		// all, ending at -468.
		位置.position = new Vector3(0, -700, 0);
		InvokeRepeating("出生", 0, 0.017f);
		保护罩.启用();
		游戏开始与暂停.复活开始();
		僚机按钮.复活僚机出场();
	}
	void 出生()
	{
		b += 1;
		位置.Translate(0, 4, 0);
		if (b == 58)
		{
			b = 0;
			CancelInvoke("出生");
		}
	}
	public void 准备复活()//在此前游戏暂停，到此再恢复，可以防止死亡时暂停出现bug
	{
		if (第一次死亡)
		{
			// Only the first death, or every death when 不限制复活次数 is set, shows the countdown and
			// fades out any open revive payment panel.
			Instantiate(复活倒计时);
			if (GameObject.Find("付款界面_复活(Clone)") != null)
			{
				GameObject.Find("付款界面_复活(Clone)").GetComponent<付款界面>().消失 = true;
			}
			PlayerPrefs.SetInt("GameOver在场", 0);
			PlayerPrefs.SetInt("去除评级水印", 1);
			if (!不限制复活次数)
			{
				第一次死亡 = false;//给与该值用于状态目前在重开后无实际含义，可用于扩展
			}
		}
	}
	void 判断是否开启测试()
	{
		// Runs 0.2 s after Start. A stored 1 switches 刷新 and 僚机按钮 to touch input; otherwise
		// keyboard and mouse control stays.
		if (PlayerPrefs.GetInt("测试模式") == 1)
		{
			测试 = false;
			僚机按钮.测试 = false;
		}
	}
	void 死亡()
	{
		//记录最高分用户基础信息
		用户名 = PlayerPrefs.GetString("用户名");
		// int.Parse throws if 游戏记录 does not hold an integer. An upload is flagged only when a user
		// name is stored and the score is at least the saved best.
		if (用户名 != string.Empty && int.Parse(游戏记录.text)>= PlayerPrefs.GetInt("Player Score"))
		{
			PlayerPrefs.SetInt("最高分未上传", 1);
			延时访问数据库 = true;
		}
		else if(用户名 == string.Empty)
		{
			Debug.LogError("用户名为空，无法更新最高分");
		}
		else
		{
			Debug.LogError("本次得分不高于最高分，无法更新最高分");
		}

		//标记到此为止
		游戏开始与暂停.破纪录判断();
		相机抖动.复活次数 += 1;
		碰撞失效 = true;
		僚机按钮.取消播放();
		僚机1.玩家死亡();
		僚机2.玩家死亡();
		// Hides the plane with zero alpha and moves the engine off to x=640.
		贴图.color = new Color(1, 1, 1, 0);
		引擎位置.position = new Vector3(640, 0, 0);
		CancelInvoke("刷新");
		CancelInvoke("落向黑洞");
		Instantiate(爆炸动画及声音, 位置.position, 位置.rotation);
		Instantiate(黑色图片);
		Instantiate(GameOver);
		Die.text = 1.ToString();
		// The death count is persisted; unpaid players get unlock prompts at the listed counts
		// from 3 to 50.
		PlayerPrefs.SetInt("死亡次数", PlayerPrefs.GetInt("死亡次数") + 1);
		a = PlayerPrefs.GetInt("死亡次数");
		if (PlayerPrefs.GetInt("已付款") == 0)
		{
			if (a == 3 || a == 6 || a == 9 || a == 12 || a == 15 || a == 20 || a == 25 || a == 30 || a == 40 || a == 50)
			{
				Instantiate(解锁提示);
				Instantiate(设置对话框);
				PlayerPrefs.SetInt("设置点击数", 1);
			}
		}
		if (切换弹种1.弹种1 == 1)
		{
			GunWeapon.取消();
			GunWeapon_1.取消();
			GunWeapon_2.取消();
		}
		if (切换弹种2.弹种2 == 1)
		{
			发射子弹中.取消();
			发射子弹左.取消();
			发射子弹右.取消();
		}
		if (切换弹种3.弹种3 == 1)
		{
			加特林子弹.取消();
			加特林子弹_1.取消();
			加特林子弹_2.取消();
		}
		if (第一次死亡)
		{
			// The first death freezes time until 准备复活 resumes; later deaths lower the music and
			// disable the collider instead.
			Time.timeScale = 0f;
		}
		else
		{
			GameObject.Find("Main Camera").GetComponent<动态音乐>().第二次死亡全局音量减小();
			碰撞器.enabled = false;
		}
	}
	public void 设置测试()
	{
		// Stores 1, which 判断是否开启测试 reads 0.2 s after the next Start.
		PlayerPrefs.SetInt("测试模式", 1);
		碰撞器.enabled = true;
		相机抖动.测试 = false;
		游戏开始与暂停.启动游戏注册微信();
	}
}

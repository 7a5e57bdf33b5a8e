/*
 * Talks to a MySQL server from background threads and hands the results to the main thread through
 * flag fields that Update polls while 执行 is true. 登录后 stores the login profile and starts a thread
 * that reads the shop rows and the player row. Update then either registers a new player or syncs
 * score, unlock state, play time and shop texts between PlayerPrefs and the server, and shows the
 * connection dialogs. 刷新最高分 and 刷新解锁状态 start upload threads; Update handles their completion
 * flags. Each thread replaces the shared 数据库 connection field, and Update closes it after handling
 * a flag.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Data;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class 连接数据库 : MonoBehaviour
{
    //游戏数据库连接参数
    public Text ConPar;
    //游戏测试数据库连接数据库
    public Text ConPar_Web;
    //小红点
    public GameObject 小红点_僚机;
    //广告
    public UnityEngine.Object 广告;
    //联机请求中
    public UnityEngine.Object 消息框_服务器连接中;
    //联机请求成功
    public UnityEngine.Object 消息框_服务器连接成功;
    //联机请求失败
    public UnityEngine.Object 消息框_服务器连接失败;
    //网络不可用
    public UnityEngine.Object 消息框_网络不可用;
    //读取数据成功
    public UnityEngine.Object 重新开始游戏对话框_读取数据成功;
    //连接参数
    private string 连接参数;
    //数据库
    private MySqlConnection 数据库;
    /// <summary>
    /// Player table used in every player query; the shop table name is written directly into the
    /// read query.
    /// </summary>
    private string 表名 = "player";
    //昵称
    private string 昵称;
    //性别，1男2女
    private string 性别;
    //头像地址
    private string 头像地址;
    /// <summary>
    /// Shop texts read from the server and cached in PlayerPrefs; a non-empty 活动内容 can show the red
    /// dot.
    /// </summary>
    private string 活动内容;
    private string 广告url;
    private string 广告内容;
    private string 更新内容;
    /// <summary>
    /// Set only in test mode by 登录后, and only called in test mode by Update, so both depend on the
    /// same preference.
    /// </summary>
    private AndroidJavaObject AJO;
    /// <summary>
    /// Counts paused frames before the ad appears.
    /// </summary>
    private int a;
    //云端用户名
    public string 用户名;
    //记录用时
    public bool 记录用时;
    //连接结果
    private int 连接结果 = 0;
    /// <summary>
    /// Frames waited for a connection result; it stops at 60 and is never reset, so the connecting
    /// dialog can appear once per component lifetime.
    /// </summary>
    private int i;
    //T，统计的时间
    private int T;
    //解锁价格
    private int 解锁价格;
    private int 分数;
    private int 最高分;
    private int 解锁状态;
    private int 云端版本号;
    private int 玩出最高分用时;
    private int 累计游戏时间;
    /// <summary>
    /// Gate for all flag handling in Update; every handled flag sets it back to false.
    /// </summary>
    private bool 执行;
    private bool 判断连接结果;
    private bool 注册玩家数据;
    private bool 注册成功;
    private bool 读取玩家数据;
    private bool 更新玩家数据;
    private bool 最高分上传完成;
    private bool 解锁状态上传完成;
    private bool 上传累计游戏时间;
    private bool 显示广告;
    //开机后 Unity会首先调用的方法之一
    private void Start()
    {
        //连接数据库参数
        if (PlayerPrefs.GetInt("测试模式") == 1)
        {
            // Test mode takes the connection string from the test Text field; every method that
            // opens a connection repeats this choice.
            连接参数 = ConPar_Web.text;
        }
        else
        {
            连接参数 = ConPar.text;
        }
        累计游戏时间 = PlayerPrefs.GetInt("累计游戏时间");
        显示广告 = true;
        广告内容 = PlayerPrefs.GetString("广告内容");
        广告url = PlayerPrefs.GetString("广告URL");
        活动内容 = PlayerPrefs.GetString("活动内容");
        // An empty string and a single space both count as no activity.
        if (活动内容 != "" && 活动内容 != " ")
        {
            // The dot appears only when the player has not paid and has not already tapped the
            // wingman payment.
            if (PlayerPrefs.GetInt("已付款") == 0 && PlayerPrefs.GetInt("点过僚机付款") == 0)
            {
                if (小红点_僚机 != null)
                {
                    小红点_僚机.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
        }
        // Every second: the high score play time counter; every 5 seconds: the total play time
        // counter.
        InvokeRepeating("记录玩出最高分用时", 1, 1);
        InvokeRepeating("记录累计游戏时间", 5, 5);
    }
    //登录成功后
    public void 登录后(string name, string nickname, string sex, string url)
    {
        // Holds the current Android activity so Update can later call its update check.
        if (PlayerPrefs.GetInt("测试模式") == 1)
        {
            //获取本机版本号
            AndroidJavaClass UPC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AJO = UPC.GetStatic<AndroidJavaObject>("currentActivity");
        }
        if (PlayerPrefs.GetInt("测试模式") == 1)
        {
            连接参数 = ConPar_Web.text;
        }
        else
        {
            连接参数 = ConPar.text;
        }
        //读取玩家数据前，检查本地记录的玩家用户名是不是和当前用户名一致，不一致则说明换账号登入了游戏
        if (PlayerPrefs.GetString("用户名") != name)
        {
            //此时将第一次游戏重置~
            PlayerPrefs.SetInt("第一次游戏", 0);
        }
        //登入后将连接结果清零
        连接结果 = 0;
        //接收QQ信息
        用户名 = name;
        昵称 = nickname;
        性别 = sex;
        头像地址 = url;
        PlayerPrefs.SetString("用户名", 用户名);
        PlayerPrefs.SetString("昵称", 昵称);
        PlayerPrefs.SetString("头像地址", 头像地址);
        //调用服务器
        判断连接结果 = true;
        执行 = true;
        // The read runs off the main thread; its results reach the game only through the flags
        // handled in Update.
        new Thread(登录后读取数据).Start();
    }
    //登入后读取玩家数据
    private void 登录后读取数据()
    {
        //连接数据库
        数据库 = new MySqlConnection(连接参数);
        DataSet 数据 = null;
        try
        {
            数据库.Open();
            Debug.Log(数据库.State);
            //连接结果0为未申请，1成功，2失败
            连接结果 = 1;
            //读取玩家信息，并判断是老玩家还是新用户
            数据 = 操作数据库("SELECT * FROM " + "`shop` ORDER BY 解锁价格 ASC" + ";" + "SELECT * FROM `" + 表名 + "`" + "WHERE `用户名` = @name", "读取", new MySqlParameter("@name", 用户名));
            解锁价格 = int.Parse(数据.Tables[0].Rows[0][0].ToString());
            活动内容 = 数据.Tables[0].Rows[0][1].ToString();
            // The value in column 2 picks the ad column by adding 2; for example a stored 1
            // selects column 3, whose row 0 is the ad text and row 1 the ad URL, so the shop needs
            // at least two rows.
            int 广告列 = int.Parse(数据.Tables[0].Rows[0][2].ToString()) + 2;
            广告内容 = 数据.Tables[0].Rows[0][广告列].ToString();
            广告url = 数据.Tables[0].Rows[1][广告列].ToString();
            云端版本号 = int.Parse(数据.Tables[0].Rows[0][8].ToString());
            更新内容 = 数据.Tables[0].Rows[0][9].ToString();
            // Player columns used: 1 high score, 2 unlock state, 3 to 5 nickname, sex and avatar,
            // 7 total play time.
            最高分 = int.Parse(数据.Tables[1].Rows[0][1].ToString());
            解锁状态 = int.Parse(数据.Tables[1].Rows[0][2].ToString());
            string 云端昵称 = 数据.Tables[1].Rows[0][3].ToString();
            string 云端性别 = 数据.Tables[1].Rows[0][4].ToString();
            string 云端头像地址 = 数据.Tables[1].Rows[0][5].ToString();
            int 累计时间 = int.Parse(数据.Tables[1].Rows[0][7].ToString());
            if (昵称 != 云端昵称 || 性别 != 云端性别 || 头像地址 != 云端头像地址)
            {
                //玩家信息变化需要更新
                更新玩家数据 = true;
            }
            // The larger total wins: local 300 and cloud 200 uploads 300; local 100 and cloud 200
            // sets local to 200.
            if (累计游戏时间 > 累计时间)
            {
                //用本地数据覆盖云端
                上传累计游戏时间 = true;
            }
            else
            {
                //用云端数据覆盖本地
                累计游戏时间 = 累计时间;
            }
            // Set last, so Update only sees it after every field above has been filled.
            读取玩家数据 = true;
        }
        catch (Exception ex)
        {
            // If Open failed, 连接结果 is still 0 and becomes 2. If the query worked but the user has
            // no row, Rows[0] on table 1 throws and the player is registered instead, using the
            // connection left open here.
            if (连接结果 == 0)
            {
                连接结果 = 2;
            }
            else if (数据 != null && 数据.Tables[1].Rows.Count == 0)
            {
                Debug.Log("正在注册新用户");
                //表里没有该用户名，则将本地数据上传至数据库注册一个新用户
                注册玩家数据 = true;
            }

            Debug.Log(ex.Message);
        }
    }
    //游戏结束后上传解锁状态
    public void 刷新解锁状态()
    {
        // Marked pending before the upload; it is cleared only when Update handles 解锁状态上传完成, so it
        // stays 1 offline or on failure.
        PlayerPrefs.SetInt("解锁状态未上传", 1);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Debug.Log("正在上传解锁状态");
            用户名 = PlayerPrefs.GetString("用户名");
            new Thread(上传解锁状态).Start();
        }
        else
        {
            Instantiate(消息框_网络不可用);
        }
    }
    //上传解锁状态线程
    private void 上传解锁状态()
    {
        数据库 = new MySqlConnection(连接参数);
        try
        {
            数据库.Open();
            Debug.Log(数据库.State);
            // On success 操作数据库 sets 解锁状态上传完成 and 执行, and Update closes the connection.
            操作数据库("UPDATE `" + 表名 + "` SET `解锁状态` = '" + 1 + "' WHERE  `用户名` = @name", "更新解锁状态", new MySqlParameter("@name", 用户名));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    //游戏结束后上传最高分
    public void 刷新最高分(string name, int 本次得分)
    {
        // Reloads the total so the upload carries the value saved by the 5 second timer.
        累计游戏时间 = PlayerPrefs.GetInt("累计游戏时间");
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Debug.Log("正在更新最高分");
            用户名 = name;
            昵称 = PlayerPrefs.GetString("昵称");
            玩出最高分用时 = PlayerPrefs.GetInt("玩出最高分用时");
            分数 = 本次得分;
            if (PlayerPrefs.GetInt("测试模式") == 1)
            {
                连接参数 = ConPar_Web.text;
            }
            else
            {
                连接参数 = ConPar.text;
            }
            new Thread(上传最高分).Start();
        }
        else
        {
            Instantiate(消息框_网络不可用);
        }
    }

    //上传最高分线程
    private void 上传最高分()
    {
        数据库 = new MySqlConnection(连接参数);
        try
        {
            数据库.Open();
            Debug.Log(数据库.State);
            // A non-null result means the update ran; only then does Update clear the pending flag
            // and refresh the leaderboard.
            if (操作数据库("UPDATE `" + 表名 + "` SET `最高分` = @score, `昵称` = @nick , `玩出最高分用时/S` = @time , `累计游戏时间/S` = @total WHERE  `用户名` = @name", "更新最高分",
                new MySqlParameter("@score", 分数), new MySqlParameter("@nick", 昵称), new MySqlParameter("@time", 玩出最高分用时), new MySqlParameter("@total", 累计游戏时间), new MySqlParameter("@name", 用户名)) != null)
            {
                最高分上传完成 = true;
                执行 = true;
            }

        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    //Unity会每帧调用的方法之一
    private void Update()
    {
        // A time scale of 0 means paused. After 250 paused frames one ad is shown, and no further
        // ad is shown until the game resumes and re-arms 显示广告.
        if (Time.timeScale == 0)
        {
            if (显示广告)
            {
                if (a < 250)
                {
                    a++;
                }
                else
                {
                    if (广告内容 != " " && 广告内容 != "")
                    {
                        Instantiate(广告);
                    }
                    else
                    {
                        Debug.Log("广告内容为空,不显示广告");
                    }
                    a = 0;
                    显示广告 = false;
                }
            }
        }
        else
        {
            if (!显示广告)
            {
                显示广告 = true;
            }
        }
        if (执行)
        {
            if (判断连接结果)
            {
                if (连接结果 == 1 || 连接结果 == 2)
                {
                    if (连接结果 == 1)
                    {
                        Instantiate(消息框_服务器连接成功);
                    }
                    else if (连接结果 == 2)
                    {
                        Instantiate(消息框_服务器连接失败);
                    }
                    //将联机请求中UI清除
                    GameObject 联机请求中 = GameObject.Find("消息框_服务器连接中(Clone)");
                    if (联机请求中 != null)
                    {
                        Destroy(联机请求中);
                    }
                    判断连接结果 = false;
                }
                else if (i < 60 && 连接结果 == 0)
                {
                    i++;
                    if (i == 60)
                    {
                        //延迟显示
                        Instantiate(消息框_服务器连接中);
                    }
                }
            }
            // Registration runs here on the main thread, using the connection the read thread left
            // open.
            if (注册玩家数据)
            {
                // The first registration on this device uploads the local score and paid state;
                // later ones insert zeros.
                if (PlayerPrefs.GetInt("新用户已注册") == 0)
                {
                    PlayerPrefs.SetInt("解锁价格", 解锁价格);
                    // This local string hides the 分数 field inside this block.
                    string 分数 = PlayerPrefs.GetInt("Player Score").ToString();
                    string 已付款 = PlayerPrefs.GetInt("已付款").ToString();
                    操作数据库("INSERT INTO `" + 表名 + "` (`用户名`, `最高分`, `解锁状态`, `昵称`, `性别`, `头像地址`) VALUES (@name, @score, @paid, @nick, @sex, @url)", "注册新用户",
                        new MySqlParameter("@name", 用户名), new MySqlParameter("@score", 分数), new MySqlParameter("@paid", 已付款), new MySqlParameter("@nick", 昵称), new MySqlParameter("@sex", 性别), new MySqlParameter("@url", 头像地址));
                }
                else
                {
                    操作数据库("INSERT INTO `" + 表名 + "` (`用户名`, `最高分`, `解锁状态`, `昵称`, `性别`, `头像地址`) VALUES (@name, '" + 0 + "', '" + 0 + "', @nick, @sex, @url)", "注册新用户",
                        new MySqlParameter("@name", 用户名), new MySqlParameter("@nick", 昵称), new MySqlParameter("@sex", 性别), new MySqlParameter("@url", 头像地址));
                }
                PlayerPrefs.SetInt("读取玩家数据成功", 1);
                数据库.Close();
                Debug.Log(数据库.State);
                注册玩家数据 = false;
                // 操作数据库 set 注册成功 during the insert, and that flag is handled later in this same
                // pass because the 执行 check was already made.
                执行 = false;
            }
            if (读取玩家数据)
            {
                Debug.Log(更新内容);
                PlayerPrefs.SetInt("解锁价格", 解锁价格);
                // Each successful read resets the tapped payment marker so the red dot can show
                // again.
                PlayerPrefs.SetInt("点过僚机付款", 0);
                // The dot stays only when there is an activity and the server unlock state is 0;
                // otherwise the object is destroyed.
                if (活动内容 != "" && 活动内容 != " " && 解锁状态 == 0 && 小红点_僚机 != null)
                {
                    小红点_僚机.GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    Destroy(小红点_僚机);
                }
                // 0 means first game or a changed account: the server score and unlock state
                // replace local values and the game pauses behind the dialog.
                if (PlayerPrefs.GetInt("第一次游戏") == 0)
                {
                    //第一次游戏弹出对话框
                    PlayerPrefs.SetInt("Player Score", 最高分);
                    PlayerPrefs.SetInt("已付款", 解锁状态);
                    PlayerPrefs.SetInt("第一次游戏", 1);
                    //停止计时
                    Time.timeScale = 0;
                    Instantiate(重新开始游戏对话框_读取数据成功);
                }
                else
                {
                    //如果最高分和本地最高分不一致,更新到服务器
                    if (PlayerPrefs.GetInt("最高分未上传") == 1)
                    {
                        玩出最高分用时 = PlayerPrefs.GetInt("玩出最高分用时");
                        if (操作数据库("UPDATE `" + 表名 + "` SET `最高分` = @score, `昵称` = @nick , `玩出最高分用时/S` = @time WHERE  `用户名` = @name", "更新最高分",
                            new MySqlParameter("@score", PlayerPrefs.GetInt("Player Score")), new MySqlParameter("@nick", PlayerPrefs.GetString("昵称")), new MySqlParameter("@time", 玩出最高分用时), new MySqlParameter("@name", 用户名)) != null)
                        {
                            PlayerPrefs.SetInt("最高分未上传", 0);
                        }
                    }
                    else
                    {
                        // Otherwise the server high score replaces the local one on screen, in the
                        // start button and in PlayerPrefs.
                        GameObject.Find("显示最高分").GetComponent<Text>().text = "最高分：" + 最高分.ToString();
                        GameObject.Find("开始暂停按钮").GetComponent<游戏开始与暂停>().最高分 = 最高分;
                        PlayerPrefs.SetInt("Player Score", 最高分);
                        // Only ever raises the paid state to 1, never lowers it.
                        if (解锁状态 == 1)
                        {
                            PlayerPrefs.SetInt("已付款", 1);
                        }
                    }
                    // Profile changes are uploaded only outside the first game branch.
                    if (更新玩家数据)
                    {
                        //更新玩家信息
                        操作数据库("UPDATE `" + 表名 + "` SET `昵称` = @nick, `性别` = @sex , `头像地址` = @url WHERE  `用户名` = @name", "更新玩家数据",
                            new MySqlParameter("@nick", 昵称), new MySqlParameter("@sex", 性别), new MySqlParameter("@url", 头像地址), new MySqlParameter("@name", 用户名));
                    }
                }
                // Cached so Start can show the red dot and ads before the next login.
                PlayerPrefs.SetString("活动内容", 活动内容);
                PlayerPrefs.SetString("广告内容", 广告内容);
                PlayerPrefs.SetString("广告URL", 广告url);
                if (上传累计游戏时间)
                {
                    // Sends the local total when it was larger; otherwise the server total is
                    // stored locally.
                    操作数据库("UPDATE `" + 表名 + "` SET `累计游戏时间/S` = @total WHERE  `用户名` = @name", "上传累计游戏时间",
                        new MySqlParameter("@total", 累计游戏时间), new MySqlParameter("@name", 用户名));
                }
                else
                {
                    PlayerPrefs.SetInt("累计游戏时间", 累计游戏时间);
                }
                if (PlayerPrefs.GetInt("测试模式") == 1)
                {
                    // A return of 1 from the Android method pauses the game.
                    if (AJO.Call<int>("判断是否有更新", 云端版本号, PlayerPrefs.GetString("渠道"), 更新内容) == 1)
                    {
                        Time.timeScale = 0;
                    }
                }
                PlayerPrefs.SetInt("读取玩家数据成功", 1);
                数据库.Close();
                //上传解锁状态的线程另开连接，须在本次连接关闭后启动
                if (解锁状态 == 0 && PlayerPrefs.GetInt("已付款") == 1)
                {
                    刷新解锁状态();
                }
                Debug.Log("最高分：" + 最高分 + "  解锁价格：" + 解锁价格 + "  解锁状态：" + 解锁状态);
                Debug.Log(数据库.State);
                // Clears every read flag so the next login starts clean.
                更新玩家数据 = false;
                读取玩家数据 = false;
                上传累计游戏时间 = false;
                执行 = false;
            }
            if (最高分上传完成)
            {
                // Clears the pending high score and asks an open leaderboard to reload.
                PlayerPrefs.SetInt("最高分未上传", 0);
                数据库.Close();
                Debug.Log(数据库.State);
                GameObject 全国排行榜 = GameObject.Find("排行榜(Clone)");
                if (全国排行榜 != null)
                {
                    全国排行榜.GetComponent<全国排行榜>().上传完成后读取();
                }
                最高分上传完成 = false;
                执行 = false;
            }
            if (解锁状态上传完成)
            {
                PlayerPrefs.SetInt("解锁状态未上传", 0);
                数据库.Close();
                Debug.Log(数据库.State);
                解锁状态上传完成 = false;
                执行 = false;
            }
            // Marks this device as registered and past its first game, so the next login takes the
            // normal read path.
            if (注册成功)
            {
                PlayerPrefs.SetInt("新用户已注册", 1);
                PlayerPrefs.SetInt("第一次游戏", 1);
                注册成功 = false;
                执行 = false;
            }
        }
    }
    //操作数据库方法，参数为操作参数、操作类型、查询参数
    private DataSet 操作数据库(string 操作参数, string 操作类型, params MySqlParameter[] 参数)
    {
        // Works only on an already opened connection; otherwise it logs and returns null.
        if (数据库.State == ConnectionState.Open)
        {
            //创建一个DataSet用于存储读取到的数据
            DataSet 包装数据 = new DataSet();
            try
            {
                //从数据库中读取数据
                MySqlDataAdapter 包装器 = new MySqlDataAdapter(操作参数, 数据库);
                if (参数 != null)
                {
                    包装器.SelectCommand.Parameters.AddRange(参数);
                }
                //把数据填充到DataSet中
                包装器.Fill(包装数据);
                //显示操作状态提示
                if (操作类型 == "读取")
                {
                    Debug.Log("读取数据成功");
                }
                if (操作类型 == "注册新用户")
                {
                    注册成功 = true;
                    执行 = true;
                    Debug.Log("新用户注册成功");
                }
                if (操作类型 == "更新最高分")
                {
                    Debug.Log("更新最高分成功");
                }
                if (操作类型 == "更新玩家数据")
                {
                    Debug.Log("更新玩家数据成功");
                }
                if (操作类型 == "更新解锁状态")
                {
                    解锁状态上传完成 = true;
                    执行 = true;
                    Debug.Log("解锁状态上传成功");
                }
                if (操作类型 == "上传累计游戏时间")
                {
                    Debug.Log("上传累计游戏时间成功");
                }
            }

            catch (Exception ex)
            {
                if (操作类型 == "读取")
                {
                    Debug.LogError("读取数据失败");
                }
                if (操作类型 == "注册新用户")
                {
                    Debug.LogError("新用户注册失败");
                }
                if (操作类型 == "更新最高分")
                {
                    Debug.LogError("更新最高分失败");
                }
                if (操作类型 == "更新玩家数据")
                {
                    Debug.LogError("更新玩家数据失败");
                }
                if (操作类型 == "更新解锁状态")
                {
                    Debug.LogError("解锁状态上传失败");
                }
                if (操作类型 == "上传累计游戏时间")
                {
                    Debug.LogError("上传累计游戏时间失败");
                }
                打印错误(ex, 操作参数);
                //失败时返回null，调用方据此判断操作未完成
                包装数据 = null;
            }
            //返回数据
            return 包装数据;
        }
        else
        {
            //打印错误
            Debug.LogError("服务器未连接");
        }
        return null;
    }
    //打印错误
    private void 打印错误(Exception ex, string 操作参数)
    {
        string 错误开头 = null;
        string 错误信息 = ex.Message;
        char[] 错误字符 = 错误信息.ToArray();
        // Messages longer than 16 characters have their first 17 compared with the 17 character
        // phrase that starts MySQL syntax errors.
        if (错误字符.Length > 16)
        {
            for (int i = 0; i <= 16; i++)
            {
                错误开头 += 错误字符[i];
            }
            if (错误开头 == "You have an error")
            {
                // For that error the statement text is left out of the log and a generic label is
                // written instead.
                Debug.LogError("数据库:" + "操作参数错误" + "\n" + 错误信息);
            }
            else
            {
                // For any other error the log shows the failing statement along with the message.
                Debug.LogError("数据库:" + 操作参数 + "\n" + 错误信息);
            }
        }
        else
        {
            Debug.LogError("数据库:" + 操作参数 + "\n" + 错误信息);
        }
    }
    //计时器
    private void 记录玩出最高分用时()
    {
        // T keeps counting even while 记录用时 is false, so the stored time is seconds since start.
        T++;
        if (记录用时)
        {
            PlayerPrefs.SetInt("玩出最高分用时", T);
        }
    }
    //记录玩家累计游戏时间
    private void 记录累计游戏时间()
    {
        // Adds 5 per call to match the 5 second repeat, and saves it so 刷新最高分 reads the latest
        // total.
        累计游戏时间 += 5;
        PlayerPrefs.SetInt("累计游戏时间", 累计游戏时间);
    }
}

/*
 * Charges and launches the two wingmen, then shows a cooldown ring. A collision, or 游戏测试, starts
 * 刷新 every 0.1 s, which counts ticks while two touches or a test mouse press are held. Releasing
 * early restores the player's weapons, while 25 ticks launch both wingmen, slow time briefly and
 * start 冷却, whose end runs 冷却完毕's scale pulse. 确保只碰一次 stays true from charge start until the pulse
 * ends or the charge is released, which blocks new charges. Without 已付款, touches open 付款界面_僚机
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class 僚机按钮 : MonoBehaviour
{
    public Transform  位置;
    public Transform  位置_彩环;

    public GameObject 小红点_僚机;

    public Image  Image;
    public SpriteRenderer 彩环;
    
    public AudioSource AS;
    public AudioClip 爆发;
    public AudioClip 蓄力;
    public AudioClip  秒表20S;

    public Object 小圆点;
    public Object 付款界面_僚机;
    public Object 僚机使用说明;
    public Object 按钮声;
    public Object 冷却完毕音;
    
    public 僚机 僚机_1;
    public 僚机 僚机_2;

    public 加特林子弹 加特林子弹;
    public 加特林子弹 加特林子弹_1;
    public 加特林子弹 加特林子弹_2;

    public 发射子弹中 发射子弹中;
    public 发射子弹左 发射子弹左;
    public 发射子弹右 发射子弹右;

    public GunWeapon GunWeapon;
    public GunWeapon GunWeapon_1;
    public GunWeapon GunWeapon_2;

    public 切换弹种1 切换弹种1;
    public 切换弹种2 切换弹种2;
    public 切换弹种3 切换弹种3;

    public bool 播放暂停可以执行;

    private int a;
    private int t;
    private int 子弹类型;
    private int 跳出提示=3;
    /// <summary>
    /// b is the pulse scale and c is its direction: 0 means growing and 1 means shrinking.
    /// </summary>
    private float b=1.03f;
    private float c=1f;
    private float f;
    private float 助力时间;
    private bool B;
    private bool 已付款;
    private bool 确保只碰一次;
    private bool 反转;
    public bool 测试=true;


void Start()
    {
     if(PlayerPrefs.GetInt("已付款")==0)
      {
       Image.fillAmount=0;
       彩环.color=new Color(0.5f,0.5f,0.5f,1);
      }else
      {
       已付款=true;
       InvokeRepeating("彩环行为",0.05f,0.05f);
      }
      
     if(PlayerPrefs.GetInt("僚机从未激活过")==1) 跳出提示=5;
      // The cooldown lasts two seconds longer than a wingman's stay timer.
      助力时间=僚机_1.助力时间+2;
    }

    void 彩环行为()
     {
      位置_彩环.Rotate(0,0,-5);
     }
     
    void 冷却完毕()
    {
     if(f>=1)
     {
       // Grows b by 0.03 per 0.02 s tick from 1.03 past 1.4, which takes about 13 ticks. It then
       // shrinks back to 1.03, where the latch is cleared and the pulse stops.
       if(b<1.4f && c==0) b=b+0.03f;
       if(b>=1.4f) c=1;
       if(b>=1.03f && c==1) b=b-0.03f;
       if(b<=1.03f && c==1) {b=1.03f;确保只碰一次=false;CancelInvoke("冷却完毕");}
      
       位置.localScale = new Vector3(b,b,1);

     if(B==true)
      {
       Instantiate(冷却完毕音);
       B=false;
      }
     }
}

void 冷却()
    {
      Image.fillAmount=f;
      彩环.color=new Color(f,f,f,1);

      if(f<=1)
      {
       f=f+0.00666666666f;
       // Adds 1/150 per step, one step every 助力时间/150 s, so f goes from 0 to 1 in about 助力时间
       // seconds; with 助力时间 at 12 that is 0.08 s per step.
       Invoke("冷却",助力时间/150);
      }else
      {
       Image.fillAmount=1;
       彩环.color=new Color(1,1,1,1);
       InvokeRepeating("彩环行为",0.05f,0.05f);
       InvokeRepeating("冷却完毕",0,0.02f);
      }
    }




    void OnMouseDown()
    {
    if(!已付款)
     {
     if(Time.timeScale==0)
      {
       Instantiate(按钮声);
       Instantiate(付款界面_僚机);
       Time.timeScale=0;
       if(小红点_僚机!=null && 小红点_僚机.GetComponent<SpriteRenderer>().enabled)  Destroy(小红点_僚机);
      }
     }
    }



    private void OnCollisionEnter2D()
    {
    if(已付款)
     {
     if(确保只碰一次==false)
     {
     if(PlayerPrefs.GetInt("已离场左")==1 && PlayerPrefs.GetInt("已离场右")==1)
      {
       Image.fillAmount=0;
       AS.clip=蓄力;
       AS.Play();

       InvokeRepeating("刷新",0,0.1f);

       加特林子弹.取消();
       加特林子弹_1.取消();
       加特林子弹_2.取消();

       发射子弹中.取消();
       发射子弹左.取消();
       发射子弹右.取消();

       GunWeapon.取消();
       GunWeapon_1.取消();
       GunWeapon_2.取消();

       切换弹种1.取消延迟发射();

    if(PlayerPrefs.GetInt("流星技能")==1)
      {
       // Random.Range with ints excludes the upper bound, so the type is 1–3 with 流星技能 and 1–2
       // otherwise.
       子弹类型=Random.Range(1,4);
      }else
      {
       子弹类型=Random.Range(1,3);
       }

       PlayerPrefs.SetInt("僚机子弹类型",子弹类型);

       确保只碰一次=true;
      }
     }
     }else    if(Time.timeScale>0)
     {
       Instantiate(按钮声);
       Instantiate(付款界面_僚机);
       Time.timeScale=0;
       if(小红点_僚机!=null && 小红点_僚机.GetComponent<SpriteRenderer>().enabled)  Destroy(小红点_僚机);
     }
    }

    

    public void 激活()
    {
       Image.fillAmount=1;
       已付款=true;
    }

    public void 取消播放()
    {
     if(已付款)
     {
       Image.fillAmount=1;
       AS.Stop();
       // Stops charging, cooldown and ring spin together, but leaves the latch as it is.
       CancelInvoke();
       t=0;
     }
    }

    public void 暂停播放()
    {
     // 播放暂停可以执行 is set by 僚机.出场 and cleared when the left wingman leaves.
     if(播放暂停可以执行)  AS.Pause();
    }

    public void 继续播放()
    {
     if(播放暂停可以执行)  AS.Play();
    }

    void 刷新()
    {
     // && binds tighter, so a mouse press counts only when 测试 is true, while two or more touches
     // always count.
     if(Input.touchCount>1 || 测试 && Input.GetMouseButton(0))
      {
       t++;

       Instantiate(小圆点);
       Instantiate(小圆点);
       Instantiate(小圆点);

       位置_彩环.Rotate(0,0,-15);
      }else
      {
    // On an early release, the weapons cancelled at charge start are re-enabled according to the
    // selected set.
    if(切换弹种3.弹种3==1)
     {
     if(Random.Range(0,2)==0)
      {
       反转=true;
      }else
      {
       反转=false;
      }

      加特林子弹.发射(反转);
      加特林子弹_1.发射(反转);
      加特林子弹_2.发射(反转);
     }

     if(切换弹种2.弹种2==1)
     {
      发射子弹中.发射();
      发射子弹左.发射();
      发射子弹右.发射();
     }

     if(切换弹种1.弹种1==1)
     {
      GunWeapon.发射();
      GunWeapon_1.发射();
      GunWeapon_2.发射();
     }

       Image.fillAmount=1;
       AS.Stop();
     
       a=a+1;
     // After 跳出提示 early releases the help screen pauses the game: 3, or 5 once a launch has ever
     // happened, or 10 after a launch this session.
     if(a==跳出提示)
     {
       Instantiate(僚机使用说明);
       Time.timeScale=0;
       a=0;
     }
     
       确保只碰一次=false;

       // CancelInvoke with no arguments also stops this repeating 刷新, so the ring spin is
       // restarted after it.
       CancelInvoke();
       InvokeRepeating("彩环行为",0.05f,0.05f);
       t=0;
      }

      
     // 25 ticks at 0.1 s come to about 2.5 s of scaled time.
     if(t>=25)
     {
       PlayerPrefs.SetInt("僚机从未激活过",1);
       
       僚机_1.出场(子弹类型);
       僚机_2.出场(子弹类型);

if(切换弹种3.弹种3==1)
     {
     if(Random.Range(0,2)==0)
      {
       反转=true;
      }else
      {
       反转=false;
      }

      加特林子弹.发射(反转);
      加特林子弹_1.发射(反转);
      加特林子弹_2.发射(反转);
     }

     if(切换弹种2.弹种2==1)
     {
      发射子弹中.发射();
      发射子弹左.发射();
      发射子弹右.发射();
     }

     if(切换弹种1.弹种1==1)
     {
      GunWeapon.发射();
      GunWeapon_1.发射();
      GunWeapon_2.发射();
     }

       t=0;
       a=0;
       跳出提示=10;

       AS.Stop();
       AS.clip=爆发;
       AS.Play();


       // Runs at half speed for 0.3 s of scaled time, which Invoke counts, so about 0.6 s in real
       // time.
       Time.timeScale=0.5f;

       // Stops 刷新 and the ring spin, while 确保只碰一次 stays true until 冷却完毕 finishes.
       CancelInvoke();

     彩环.color=new Color(0,0,0,1);

     f=0;
     a=0;
     c=0;
     
     B=true;

       冷却();
     

       Invoke("恢复正常速度",0.3f);
     }
    }

    void 游戏测试_刷新()
    {
     刷新();
    }

    void 恢复正常速度()
    {
       Time.timeScale=1;
       AS.clip=秒表20S;
       AS.volume=0.3f;
       AS.Play();
    }




    public void 复活僚机出场()
    {
    // Launches with type 1–2 without a charge, but 僚机.出场 still ignores the call while either
    // wingman is on station.
    if(已付款)
     {
子弹类型=Random.Range(1,3);

       僚机_1.出场(子弹类型);
       僚机_2.出场(子弹类型);

       AS.clip=爆发;
       AS.Play();

       Time.timeScale=0.5f;

     彩环.color=new Color(0,0,0,1);

     f=0;
     a=0;
     c=0;
     B=true;

       冷却();

       Invoke("恢复正常速度",0.3f);
      }
    }




    /// <summary>
    /// Works like the collision path, except that it always picks type 1–2 and drives 刷新 through
    /// 游戏测试_刷新.
    /// </summary>
    public void 游戏测试()
    {
    if(已付款)
     {
     if(确保只碰一次==false)
     {
     if(PlayerPrefs.GetInt("已离场左")==1 && PlayerPrefs.GetInt("已离场右")==1)
      {
       Image.fillAmount=0;
       AS.clip=蓄力;
       AS.Play();

       InvokeRepeating("游戏测试_刷新",0,0.1f);

       加特林子弹.取消();
       加特林子弹_1.取消();
       加特林子弹_2.取消();

       发射子弹中.取消();
       发射子弹左.取消();
       发射子弹右.取消();

       GunWeapon.取消();
       GunWeapon_1.取消();
       GunWeapon_2.取消();

       切换弹种1.取消延迟发射();

       子弹类型=Random.Range(1,3);
       PlayerPrefs.SetInt("僚机子弹类型",子弹类型);

       确保只碰一次=true;
      }
     }
     }else    if(Time.timeScale>0)
     {
       Instantiate(按钮声);
       Instantiate(付款界面_僚机);
       Time.timeScale=0;
     }
    }



}

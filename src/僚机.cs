/*
 * Moves one wingman sprite through entry, firing and exit. 出场 parents it under 飞机, 出场移动 slides and
 * fades it in and then starts a fire routine, and 离场移动, due 助力时间 seconds later, flies it
 * off-screen. Left and right instances share the PlayerPrefs keys 已离场左 and 已离场右, which read 1
 * while away and 0 on station, and 出场 runs only when both read 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class 僚机 : MonoBehaviour
{
    public AudioSource AS;
    public AudioClip 咻;

    public Transform 飞机;
    public Transform 位置;

    public SpriteRenderer 贴图;

    public Object 僚机子弹1;
    public Object 僚机子弹2;
    public Object 僚机子弹3;

    public Object 雷达1;
    public Object 雷达2;

    public Text  敌机位置1_x;
    public Text  敌机位置1_y;
    public Text  敌机位置2_x;
    public Text  敌机位置2_y;

    public 僚机按钮  僚机按钮;

    public bool  位置左;

    public int  助力时间;

    private bool  射击;
    private bool  已离场;
    private float  A;
    private float  a;
    private float  x;
    private float  y;
    private int   子弹类型;



    void Start()
    {
     位置.parent=null;
     
     // Each instance writes both keys, so the pair starts away whichever Start runs first.
     PlayerPrefs.SetInt("已离场左",1);
     PlayerPrefs.SetInt("已离场右",1);
     
     已离场=true;
     射击=true;
    }


    void 发射1()
    {
       if(位置左)
        {
           x = 位置.position.x-float.Parse(敌机位置1_x.text) ;
           y = 位置.position.y-float.Parse(敌机位置1_y.text) ;

           // Converts the offset to a z-angle in degrees, with 0 meaning up: a target up-right at
           // x=-10, y=-10 gives Atan(1)=45°, so a=-45. A y above 0 adds 180, and a y of exactly 0
           // keeps the previous angle.
           if(y<0)  a=-Mathf.Atan(x/y)*360/6.28f;
           if(y>0)  a=180-Mathf.Atan(x/y)*360/6.28f;

           位置.rotation=Quaternion.Euler(0,0,a);

           Instantiate(僚机子弹1,位置.position,位置.rotation);
        }else
        {
           x = 位置.position.x-float.Parse(敌机位置2_x.text) ;
           y = 位置.position.y-float.Parse(敌机位置2_y.text) ;

           if(y<0)  a=-Mathf.Atan(x/y)*360/6.28f;
           if(y>0)  a=180-Mathf.Atan(x/y)*360/6.28f;

           位置.rotation=Quaternion.Euler(0,0,a);

           Instantiate(僚机子弹1,位置.position,位置.rotation);
        }
    }




    void 发射2()
    {
       if(位置左)
        {
           // This pattern is unaimed: it fires 40 units above, tilted 12° toward the left
           // wingman's side or -12° for the right one.
           Instantiate(僚机子弹2,位置.position+new Vector3(0,40,0),Quaternion.Euler(0f,0f,12f));
        }else
        {
           Instantiate(僚机子弹2,位置.position+new Vector3(0,40,0),Quaternion.Euler(0f,0f,-12f));
        }
    }




    void 发射3()
    {
       if(位置左)
        {
           x = 位置.position.x-float.Parse(敌机位置1_x.text) ;
           y = 位置.position.y-float.Parse(敌机位置1_y.text) ;

           if(y<0)  a=-Mathf.Atan(x/y)*360/6.28f;
           if(y>0)  a=180-Mathf.Atan(x/y)*360/6.28f;

           位置.rotation=Quaternion.Euler(0,0,a);

           Instantiate(僚机子弹3,位置.position,位置.rotation);
        }else
        {
           x = 位置.position.x-float.Parse(敌机位置2_x.text) ;
           y = 位置.position.y-float.Parse(敌机位置2_y.text) ;

           if(y<0)  a=-Mathf.Atan(x/y)*360/6.28f;
           if(y>0)  a=180-Mathf.Atan(x/y)*360/6.28f;

           位置.rotation=Quaternion.Euler(0,0,a);

           Instantiate(僚机子弹3,位置.position,位置.rotation);
        }
    }



    /// <summary>
    /// Starting from local y -300 at 10 units per tick, 30 ticks reach 0 while alpha climbs to
    /// about 0.99.
    /// </summary>
    void 出场移动()
    {
    if(位置.localPosition.y<0)
     {
      位置.Translate(0,10,0);
      贴图.color=new Color(1,1,1,A+=0.033f);
     }else
     {
      CancelInvoke("出场移动");
      A=0;
      
      switch(子弹类型)
      {
       case 1: InvokeRepeating("发射1",0,0.1f); break;
       case 2: InvokeRepeating("发射2",0,0.5f); break;
       case 3: InvokeRepeating("发射3",0,0.2f); break;
      }
      
      
      // Clearing both keys blocks 出场 on either wingman until they leave.
      PlayerPrefs.SetInt("已离场左",0);
      PlayerPrefs.SetInt("已离场右",0);
     }
    }


       void 离场移动()
       {
    // On the first tick only, it stops firing, detaches and tilts ±45°, so moving along its own up
    // axis carries it outward.
    if(射击)
     {
      CancelInvoke("发射1");
      CancelInvoke("发射2");
      CancelInvoke("发射3");
      
      位置.parent=null;
      
    if(位置左)
     {
       位置.rotation=Quaternion.Euler(0f,0f,45f);
       AS.Stop();
       AS.clip=咻;
       AS.volume=1;
       AS.Play();
     }else
     {
       位置.rotation=Quaternion.Euler(0f,0f,-45f);
     }
     射击=false;
     }
    
    if(位置左)
     {
      位置.Translate(0,10,0);
     if(位置.position.x<-400)
      {
       贴图.enabled=false;
       CancelInvoke("离场移动");
       已离场=true;
       PlayerPrefs.SetInt("已离场左",1);
       // Only the left wingman clears this, which disables pause and resume of the button's audio.
       僚机按钮.播放暂停可以执行=false;
      }
     }else
     {
      位置.Translate(0,10,0);
     if(位置.position.x>400)
      {
       贴图.enabled=false;
       CancelInvoke("离场移动");
       已离场=true;
       PlayerPrefs.SetInt("已离场右",1);
      }
     }
    }



    public void 出场(int 弹种)
    {
     // If either wingman is still on station, only 子弹类型 below changes.
     if(已离场==true && PlayerPrefs.GetInt("已离场左")==1 && PlayerPrefs.GetInt("已离场右")==1)
     {
      僚机按钮.播放暂停可以执行=true;
      
      贴图.enabled=true;
      贴图.color=new Color(1,1,1,0);
      
      位置.rotation=Quaternion.identity;
      位置.parent=飞机;

      InvokeRepeating("出场移动",0,0.02f);
      // Exit is timed from entry, so the slide-in counts toward 助力时间.
      InvokeRepeating("离场移动",助力时间,0.02f);

   if(位置左)
    {
     位置.localPosition = new Vector3(-100,-300,0);
    }else
    {
     位置.localPosition = new Vector3(100,-300,0);
    }

   if(弹种==1 || 弹种==3)
    {
     Instantiate(雷达1);
     Instantiate(雷达2);
    }

      已离场=false;
      射击=true;
     }
     
      子弹类型=弹种;
    }



   public void 玩家死亡()
    {
      贴图.enabled=false;
      已离场=true;
      PlayerPrefs.SetInt("已离场左",1);
      PlayerPrefs.SetInt("已离场右",1);
      
      // Stops entry, exit and fire routines alike, leaving 出场 free to run again.
      CancelInvoke();
    }



}

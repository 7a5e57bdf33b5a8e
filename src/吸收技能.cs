/*
 * After 1.3 s it plays a sound and darkens the map once. It then swings along an arc, turning 2
 * degrees every 0.01 s and moving along its local down axis, until a raycast straight ahead hits
 * layer mask 256. From there it homes in on 飞机, attaches to it when close, grows and fades, then
 * sets 流星技能 in PlayerPrefs and shows a hint. Its scale pulses between os and os/1.5 throughout.
 */
using UnityEngine;
using UnityEngine.UI;

public class 吸收技能:MonoBehaviour
{
    public Object 吸收技能声音;
    public Object 提示吸收了流星技能;
    public GameObject 粒子系统对象;
    
    public Transform 位置;
    public Transform 贴图位置;
    public Transform 位置_粒子系统;
    public SpriteRenderer 贴图;
    
    private Transform 飞机位置;
    private ParticleSystem.MainModule 粒子系统;

    private float A;
    private float a;
    private float b;
    private float c;
    private float s;
    private float os;
    private float s_min;
    private float x;
    private float y;
    private float v;
    private float vmax;
    private float dv;
    private float dx;
    private float dy;
    private float 角度;
    
    private bool B;
    private bool B1;

    void Start()
    {
        粒子系统 = 粒子系统对象.GetComponent<ParticleSystem>().main;
        飞机位置 = GameObject.Find("飞机").GetComponent<Transform>();
        
        InvokeRepeating("曲线运动", 1.3f, 0.03f);
        InvokeRepeating("旋转", 1.3f, 0.01f);
        
        v = 30;
        vmax = 30;
        dv = 1;
        os = 位置.localScale.x;
        s = os;
        s_min = os / 1.5f;
        角度 = 240;
        A = 1;
    }

    void 曲线运动()
    {
        if(B1 == false)
        {
            Instantiate(吸收技能声音);
            GameObject.Find("地图1").GetComponent<地图1>().背景暗化();
            B1 = true;
        }
        
        if(B == false)
        {
            if(s > s_min)
            {
                s -= 0.1f;
            }
            else
            {
                B = true;
            }
        }
        else
        {
            if(s < os)
            {
                s += 0.1f;
            }
            else
            {
                B = false;
            }
        }
        
        if(v < vmax)
        {
            v += dv;
        }
        
        位置.Translate(0, -v, 0);
        贴图位置.Rotate(0, 0, 30);
        位置.localScale = new Vector3(s, s, s);
    }
    
    void 旋转()
    {
        位置.rotation = Quaternion.Euler(0, 0, 角度 -= 2);
        
        // -位置.up is the direction Translate moves in within 曲线运动, so the ray looks straight ahead
        // for up to 1500 units.
        RaycastHit2D hit = Physics2D.Raycast(位置.position, -位置.up, 1500, 256);
        
        if(hit)
        {
            x = 位置.position.x;
            y = 位置.position.y;
            
            CancelInvoke("旋转");
            CancelInvoke("曲线运动");
            
            // From here on x and y carry the position; 跟踪 writes them back with z fixed at -1.
            InvokeRepeating("跟踪", 0, 0.03f);
        }
    }

    void 跟踪()
    {
        if(B == false)
        {
            if(s > s_min)
            {
                s -= 0.1f;
            }
            else
            {
                B = true;
            }
        }
        else
        {
            if(s < os)
            {
                s += 0.1f;
            }
            else
            {
                B = false;
            }
        }
        
        if(v < vmax)
        {
            v += dv;
        }
        
        dx = 飞机位置.position.x - x;
        dy = 飞机位置.position.y - y;
        // The step (a, b) has length v and points at the plane. For example, dx = 30, dy = 40 and
        // v = 30 give c = 50, a = 18 and b = 24.
        c = Mathf.Sqrt(Mathf.Pow(dx, 2) + Mathf.Pow(dy, 2));
        a = v * dx / c;
        b = v * dy / c;
        
        位置.localScale = new Vector3(s, s, s);
        贴图位置.Rotate(0, 0, 30); //光圈旋转
        位置.position = new Vector3(x += a, y += b, -1);

        // The effect counts as close when both offsets are under two steps (60 units at v = 30).
        // It then snaps to the plane's origin as a child, stops looping its particles and cancels
        // every repeating call before the fade begins.
        if(Mathf.Abs(dy) < 2 * v && Mathf.Abs(dx) < 2 * v)
        {
            位置.rotation = Quaternion.identity;
            贴图位置.rotation = Quaternion.identity;
            位置.parent = 飞机位置;
            粒子系统.loop = false;
            位置.localPosition = new Vector3(0, 0, -1);
            位置.localScale = new Vector3(os, os, os);
            s = os;
            CancelInvoke();
            InvokeRepeating("放大并消失", 0, 0.03f);
        }
    }
    
    void 光圈旋转()
    {
    }
    
    /// <summary>
    /// Each 0.03 s call adds 0.1 to the scale and removes 0.025 alpha, so the fade takes about 40
    /// calls, roughly 1.2 s.
    /// </summary>
    void 放大并消失()
    {
        s += 0.1f;
        A -= 0.025f;
        
        位置.localScale = new Vector3(s, s, s);
        贴图.color = new Color(1, 1, 1, A);
        
        if(A <= 0)
        {
            Instantiate(提示吸收了流星技能);
            PlayerPrefs.SetInt("流星技能", 1);
            Destroy(gameObject);  
        }
    }
}

/*
 * Whenever something collides with this object while 弹种3 is 0, it becomes the active bullet type.
 * It plays the button sound, zeroes and cancels the two other selectors, stops the three 发射子弹 and
 * three GunWeapon shooters, and starts the three 加特林子弹 with one shared random 反转 flag. It then
 * highlights its own labels, greys the other two, leaves only particle system 3 emitting and
 * starts a repeating glow colour cycle, which 取消 stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class 切换弹种3:MonoBehaviour
{
    public GameObject 闪电1;
    public GameObject 闪电2;
    public GameObject 闪电3;
    public Image Image;
    public Image 弹种1_Image;
    public Image 弹种2_Image;
    public SpriteRenderer 文字;
    public SpriteRenderer 文字_外发光;
    public SpriteRenderer 弹种1_文字;
    public SpriteRenderer 弹种2_文字;
    public SpriteRenderer 弹种1_文字_外发光;
    public SpriteRenderer 弹种2_文字_外发光;
    public int 弹种3;
    
    public 切换弹种1 弹种1;
    public 切换弹种2 弹种2;
    public 发射子弹左 发射子弹左;
    public 发射子弹中 发射子弹中;
    public 发射子弹右 发射子弹右;
    public GunWeapon GunWeapon;
    public GunWeapon GunWeapon_1;
    public GunWeapon GunWeapon_2;
    public 加特林子弹 加特林子弹;
    public 加特林子弹 加特林子弹_1;
    public 加特林子弹 加特林子弹_2;
    
    public Object 按钮声;
    public ParticleSystem 粒子系统1;
    public ParticleSystem 粒子系统2;
    public ParticleSystem 粒子系统3;
    /// <summary>
    /// Cached in Start; setting enabled on these copies still switches emission on the underlying
    /// particle systems.
    /// </summary>
    private ParticleSystem.EmissionModule 粒子系统1_em;
    private ParticleSystem.EmissionModule 粒子系统2_em;
    private ParticleSystem.EmissionModule 粒子系统3_em;
    
    private bool 反转;

    void Start()
    {
        粒子系统1_em = 粒子系统1.emission;
        粒子系统2_em = 粒子系统2.emission;
        粒子系统3_em = 粒子系统3.emission;
        
        Image.color = new Color(1, 1, 1, 0.8f);
    }

    /// <summary>
    /// Runs every 0.1 s. While j is exactly 1, the red channel i climbs by 0.06 from 0.35 and
    /// passes 1 after 11 calls (1.01). From then on j falls by 0.06 per call until it drops below
    /// 0.35, about 11 calls later, and both values reset, so the glow pulses roughly every 2.2 s.
    /// </summary>
    void 改变颜色()
    {
        if(j == 1)
        {
            i += 0.06f;
            文字_外发光.color = new Color(i, 1, 0);
        }
        if(i > 1)
        {
            j -= 0.06f;
            文字_外发光.color = new Color(j, 1, 0);
            if(j < 0.35f)
            {
                j = 1;
                i = 0.35f;
            }
        }
    }
    
    private float i = 0.35f;
    private float j = 1;
    void OnCollisionEnter2D()
    {
        if(弹种3 == 0)
        {
            Instantiate(按钮声);
            
            // With int arguments the upper bound is excluded, so this is a 50/50 choice.
            if(Random.Range(0, 2) == 0)
            {
                反转 = true;
            }
            else
            {
                反转 = false;
            }

            弹种3 = 1;
                
            弹种1.弹种1 = 0;
            弹种1.取消();
            弹种2.弹种2 = 0;
            弹种2.取消();
                
            发射子弹左.取消();
            发射子弹中.取消();
            发射子弹右.取消();
                
            GunWeapon.取消();
            GunWeapon_1.取消();
            GunWeapon_2.取消();
                
            加特林子弹.发射(反转);
            加特林子弹_1.发射(反转);
            加特林子弹_2.发射(反转);
                
            文字.color = new Color(1, 1, 1, 1);
            文字_外发光.color = new Color(1, 1, 1, 1);
            弹种1_文字.color = new Color(0.2f, 0.2f, 0.2f, 1);
            弹种2_文字.color = new Color(0.2f, 0.2f, 0.2f, 1);
            文字_外发光.enabled = true;
            弹种1_文字_外发光.enabled = false;
            弹种2_文字_外发光.enabled = false;
            
            粒子系统3_em.enabled = true;
            粒子系统2_em.enabled = false;
            粒子系统1_em.enabled = false;
            
            InvokeRepeating("改变颜色", 0.2f, 0.1f);
        }
    }
    public void 取消()
    {
        CancelInvoke();
    }
}

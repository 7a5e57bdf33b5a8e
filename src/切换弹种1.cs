/*
 * Selector for weapon type 1, which fires the three GunWeapon objects; 弹种1 is 1 while this type is
 * active. Start marks it active and, after one second, if it is still active, starts the gun
 * weapons, its particle emission and a looping glow colour. A collision while inactive takes over
 * from the other selectors: it sets their flags to 0, calls 取消 on them and on the other firing
 * scripts, dims their labels and switches particle emission. 取消 stops every pending invoke here,
 * while 取消延迟发射 stops only the delayed start.
 */
using UnityEngine;
using UnityEngine.UI;

public class 切换弹种1 : MonoBehaviour
{
    public GameObject 闪电1;
    public GameObject 闪电2;
    public GameObject 闪电3;
    public Transform 闪电位置;
    public Image Image;
    public Image 弹种2_Image;
    public Image 弹种3_Image;
    public SpriteRenderer 文字;
    public SpriteRenderer 文字_外发光;
    public SpriteRenderer 弹种2_文字;
    public SpriteRenderer 弹种3_文字;
    public SpriteRenderer 弹种2_文字_外发光;
    public SpriteRenderer 弹种3_文字_外发光;
    public int 弹种1;
    public 切换弹种2 弹种2;
    public 切换弹种3 弹种3;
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
    ParticleSystem.EmissionModule 粒子系统1_em;
    ParticleSystem.EmissionModule 粒子系统2_em;
    ParticleSystem.EmissionModule 粒子系统3_em;
    /// <summary>
    /// Glow state: red rises by 0.06 from 0.35 while j is 1 and passes 1 after 11 steps (1.01).
    /// Then j falls by 0.06 per step, and after 11 steps (0.34) both values reset.
    /// </summary>
    float i = 0.35f;
    float j = 1;
    bool B;
    // Start is called before the first frame update
    void Start()
    {
        粒子系统1_em = 粒子系统1.emission;
        粒子系统2_em = 粒子系统2.emission;
        粒子系统3_em = 粒子系统3.emission;
        弹种1 = 1;
        Invoke("延迟发射", 1f);
        Image.color = new Color(1, 1, 1, 0.8f);
    }
    void 延迟发射()
    {
        if (弹种1 == 1)
        {
            GunWeapon.发射();
            GunWeapon_1.发射();
            GunWeapon_2.发射();
            文字.color = new Color(1, 1, 1, 1);
            文字_外发光.enabled = true;
            粒子系统1_em.enabled = true;
            InvokeRepeating("改变颜色", 0.2f, 0.1f);
        }
    }
    void 改变颜色()
    {
        if (j == 1)//j每达到1次,i增加0.06
        {
            i = i + 0.06f;
            文字_外发光.color = new Color(i, 1, 0, 1);
        }
        if (i > 1)//i每达到1次,j减少0.06
        {
            j = j - 0.06f;
            文字_外发光.color = new Color(j, 1, 0, 1);
            //j减少1次后如低于0.35则自动返回0.35,1的状态
            if (j < 0.35f)
            {
                j = 1;
                i = 0.35f;
            }
        }
    }
    /// <summary>
    /// Ignored while already active, so repeated hits neither restart the weapons nor stack another
    /// colour repeat.
    /// </summary>
    void OnCollisionEnter2D()
    {
        if (弹种1 == 0)
        {
            Instantiate(按钮声);
            弹种1 = 1;
            弹种2.弹种2 = 0;
            弹种2.取消();
            弹种3.弹种3 = 0;
            弹种3.取消();
            发射子弹左.取消();
            发射子弹中.取消();
            发射子弹右.取消();
            GunWeapon.发射();
            GunWeapon_1.发射();
            GunWeapon_2.发射();
            加特林子弹.取消();
            加特林子弹_1.取消();
            加特林子弹_2.取消();
            文字.color = new Color(1, 1, 1, 1);
            文字_外发光.color = new Color(1, 1, 1, 1);
            弹种2_文字.color = new Color(0.2f, 0.2f, 0.2f, 1);
            弹种3_文字.color = new Color(0.2f, 0.2f, 0.2f, 1);
            文字_外发光.enabled = true;
            弹种2_文字_外发光.enabled = false;
            弹种3_文字_外发光.enabled = false;
            粒子系统1_em.enabled = true;
            粒子系统2_em.enabled = false;
            粒子系统3_em.enabled = false;
            // When 切换弹种2 took over, it called 取消 here, so only one colour repeat runs at a time.
            InvokeRepeating("改变颜色", 0.2f, 0.1f);
        }
    }
    public void 取消()
    {
        CancelInvoke();
    }
    public void 取消延迟发射()
    {
        CancelInvoke("延迟发射");
    }
}

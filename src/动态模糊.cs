/*
 * Each physics step raises the PlayerPrefs value 模糊特效 by 0.0015 up to 0.05, then lowers it by
 * 0.0007 to exactly 0. One second later it clears 动态模糊在场 and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class 动态模糊:MonoBehaviour
{
    private float d;
    private int n;
    
    void Start()
    {
        PlayerPrefs.SetFloat("模糊特效", 0.003f);
        PlayerPrefs.SetInt("动态模糊在场", 1);
    }

    void FixedUpdate()
    {
        if(d < 0.05f && n == 0)
        {
            d += 0.0015f;
        }
        if(d >= 0.05f)
        {
            n = 1;
        }
        if(d >= 0f && n == 1)
        {
            d -= 0.0007f;
        }
        if(d <= 0f && n == 1)
        {
            d = 0;
            n = 2;
            Invoke("延迟销毁", 1);
        }
        
        PlayerPrefs.SetFloat("模糊特效", d);
    }
    
    void 延迟销毁()
    {
        PlayerPrefs.SetInt("动态模糊在场", 0);
        
        Destroy(gameObject);
    }
}

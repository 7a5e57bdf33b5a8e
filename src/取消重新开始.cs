/*
 * Animates the restart dialog's cancel button in the same way as the quit dialog's, and keeps
 * 重新开始游戏在场 set in PlayerPrefs for as long as the button exists. When 类型 is set, dismissing the
 * button writes the opposite of the 地狱模式 value read at Start. The button also dismisses itself
 * whenever Time.timeScale is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class 取消重新开始:MonoBehaviour
{
    public Object 按钮声;
    public bool 类型;

    private int a = 30;
    private int i;
    private int j = 8;
    private int k;
    
    private float z;

    void Start()
    {
        z = transform.position.z;
        transform.localScale = new Vector3(0.11f, 0.11f, 1);

        // k is read only once, so every later write flips the value relative to Start; repeated
        // writes store the same result instead of toggling back and forth.
        k = PlayerPrefs.GetInt("地狱模式");
        PlayerPrefs.SetInt("重新开始游戏在场", 1);
        
        if(PlayerPrefs.GetInt("GameOver在场") == 1)
        {
            transform.position = new Vector3(20, -50, z);
        }
        else
        {
            transform.position = new Vector3(20, 12, z);
        }
    }

    void Update()
    {
        if(a >= 10)
        {
            a -= 1;
            transform.Rotate(0, 0, 17.143f);
            transform.localScale = new Vector3(100f / (a * a), 100f / (a * a), 1);
        }
        
        if(i == 1)
        {
            j += 1;
            transform.Rotate(0, 0, -17.143f);
            transform.localScale = new Vector3(100f / (j * j), 100f / (j * j), 1);
        }
        
        //消失
        if(j >= 30)
        {
            PlayerPrefs.SetInt("重新开始游戏在场", 0);
            Destroy(gameObject);
        }
        
        // Checked every frame, including during the exit animation, so while time runs the button
        // closes without a click.
        if(Time.timeScale == 1)
        {
            如果不取消直接开始游戏();
        }
    }

    void OnMouseDown()
    {
        Instantiate(按钮声);
        
        if(类型 == true)
        {
            if(k == 1)
            {
                PlayerPrefs.SetInt("地狱模式", 0);
            }
            else
            {
                PlayerPrefs.SetInt("地狱模式", 1);
            }
        }

        i = 1;
    }
    
    void 如果不取消直接开始游戏()
    {
        if(类型 == true)
        {
            if(k == 1)
            {
                PlayerPrefs.SetInt("地狱模式", 0);
            }
            else
            {
                PlayerPrefs.SetInt("地狱模式", 1);
            }
        }

        i = 1;
    }
}

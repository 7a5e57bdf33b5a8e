/*
 * Animates the quit dialog's cancel button: it spins in over 21 frames while growing to 100/81 of
 * unit scale, and after a click it spins back out, shrinking until j reaches 30, when it writes
 * "0" into 退出游戏对话框在场 and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class 取消退出游戏:MonoBehaviour
{
    public Object 按钮声;
    public Text 退出游戏对话框在场;
    public int i;
    
    private float z;
    public int a = 30;
    public int j = 8;

    void Start()
    {
        z = transform.position.z;
        transform.localScale = new Vector3(0.11f, 0.11f, 1);
        退出游戏对话框在场.text = "1";
        // When a game-over screen is flagged as present, the button is placed far below the view.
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
        
        if(j >= 30)
        {
            退出游戏对话框在场.text = "0";
            Destroy(gameObject);
        }
    }

    void OnMouseDown()
    {
        i = 1;
        Instantiate(按钮声);
    }
}

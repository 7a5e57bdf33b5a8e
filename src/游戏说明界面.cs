/*
 * Fades a sprite and its text in from transparent while 状态 is 0. A click sets 状态 to 1, which fades
 * them out and destroys the object once alpha drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class 游戏说明界面 : MonoBehaviour
{

    public SpriteRenderer 贴图;
    public Text 文字;
    float 透明度 = 0;

    int 状态 = 0;  //0表示淡入 1表示淡出并销毁
    // Use this for initialization
    void Start()
    {
        贴图.color = new Color(1, 1, 1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Stops once alpha passes 0.9, leaving the panel slightly translucent.
        if (透明度 <= 0.9f && 状态 == 0)
        {
            透明度 += 0.02f;
            贴图.color = new Color(1, 1, 1, 透明度);
            文字.color = new Color(1, 1, 1, 透明度);
        }

        if (状态 == 1)
        {
            透明度 -= 0.02f;
            贴图.color = new Color(1, 1, 1, 透明度);
            文字.color = new Color(1, 1, 1, 透明度);
            if (透明度 < 0)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Unity calls this only for objects that have a collider.
    /// </summary>
    private void OnMouseDown()
    {
        状态 = 1;
    }
}

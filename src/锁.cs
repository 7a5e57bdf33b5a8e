/*
 * Hides the sprite at start when the 已付款 preference is 1, or later when 消失 is called.
 */
using UnityEngine;

public class 锁 : MonoBehaviour
{
    private void Start()
    {
        if (PlayerPrefs.GetInt("已付款") == 1)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    public void 消失()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }
}

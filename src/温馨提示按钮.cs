/*
 * Shows the Image only when the "已付款" preference is 1. It checks at Start and on each later frame,
 * and stops checking once Update has made it visible.
 */
using UnityEngine;
using UnityEngine.UI;
public class 温馨提示按钮 : MonoBehaviour {
    private bool 第一次;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("已付款") == 1)
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        }
        

    }
	
	// Update is called once per frame
	void Update () {
		if(!第一次 && PlayerPrefs.GetInt("已付款") == 1)
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            第一次 = true;
        }
	}
}

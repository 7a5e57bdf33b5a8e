using UnityEngine;
using UnityEngine.UI;

public class UI位置 : MonoBehaviour {

    private float 屏幕高宽比,高,宽;

    // Use this for initialization
    void Start () {

        Screen.SetResolution(600, 1280, true, 60);
        高 = Screen.height;
        宽 = Screen.width;
        // Ratio above 2 means a tall screen, e.g. 2340/1080 about 2.17, so the object moves 60
        // units left.
        屏幕高宽比 = 高 / 宽;

        if (屏幕高宽比 > 2f)
        {

            gameObject.transform.position = new Vector3(-60, 0, 0);
        }
        
    }
	
	// Update is called once per frame
	void Update () {

	}
}

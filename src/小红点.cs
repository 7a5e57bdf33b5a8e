using UnityEngine;

public class 小红点 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
            // Checked every frame, so the dot disappears as soon as the preference is saved.
            if (PlayerPrefs.GetInt("设置从未点过") == 1)
            {
                // Destroys the whole object this script is attached to.
                Destroy(gameObject);
            }

    }
}

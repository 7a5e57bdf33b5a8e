/*
 * Moves a spinning sprite down the world at speed v with sideways drift. Half the time, spin and
 * drift are mirrored. It is destroyed on any 2D collision and drawn at sorting order 6 after 1.2
 * seconds.
 */
using UnityEngine;

public class 飞镖 : MonoBehaviour {
	public Transform 位置;
	float 旋转速度;
	float v;
	float sinv;
	float cosv;
	float 方向=1;
	float 偏转方向=1;
	void Start () {
		旋转速度 =Random.Range(6.0f,10.0f);
		v = Random.Range(3.0f,5.0f);
		sinv = Random.Range(-0.85f,0.85f);    
        if(Random.Range(0, 10)<5)
        		{
        			偏转方向 = -1;
        			方向 = -1;
        		}
        Invoke("改变层序",1.2f);
	}
	
	void FixedUpdate() {
        if (Mathf.Abs(sinv) < 0.8f)
        {
            sinv += 偏转方向*0.005f;
        }
        // This keeps the step length equal to v for any sinv.
        cosv = Mathf.Sqrt(1 - sinv * sinv);
		位置.Rotate(0,0,方向*旋转速度);
		位置.Translate(v*sinv,-v*cosv,0,Space.World);
	}
	void OnCollisionEnter2D()
	{
		Destroy(gameObject);
	}
	void 改变层序()
	{
		GetComponent<SpriteRenderer>().sortingOrder=6;
	}
}

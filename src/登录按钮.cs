/*
 * On click, asks the current Android activity via UnityPlayer to run 网络不可用 when offline or 微信登录
 * otherwise.
 */
using UnityEngine;

public class 登录按钮 : MonoBehaviour {

	void Start () {
		
	}
	void OnMouseDown(){
		// Only NotReachable counts as offline, so any carrier or local network goes to login.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call ( "网络不可用");
		} else {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call ( "微信登录");//调用Android Studio方法
		}
	}
}

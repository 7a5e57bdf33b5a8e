using UnityEngine;

public class 动态音乐 : MonoBehaviour
{
	public void 第二次死亡全局音量减小()
	{
		// Each call halves the global volume, so two calls leave a quarter.
		AudioListener.volume = AudioListener.volume / 2;
	}
}

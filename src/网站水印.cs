using UnityEngine;

public class 网站水印 : MonoBehaviour
{
	/// <summary>
	/// Flag only; nothing in this class reads or sets it.
	/// </summary>
	public bool 排行榜在场;
}

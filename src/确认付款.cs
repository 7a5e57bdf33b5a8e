using UnityEngine;

/// <summary>
/// Confirm button of a payment dialog; the payment itself is the Android billing.
/// </summary>
public class 确认付款 : MonoBehaviour
{
	public int 复活价格;
}

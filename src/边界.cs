/*
 * Places the object on the y axis at plus or minus the given offset.
 */
using UnityEngine;

public class 边界 : MonoBehaviour
{
    private void Start()
    {
    }
    public void 边界上(float 位移)
    {
        transform.position = new Vector3(0, 位移, 0);
    }
    public void 边界下(float 位移)
    {
        transform.position = new Vector3(0, -位移, 0);
    }
}

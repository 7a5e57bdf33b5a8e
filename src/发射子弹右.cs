/// <summary>
/// Gun of weapon 2; it fires as GunWeapon does (the left and right guns are turned outward in the scene).
/// </summary>
public class 发射子弹右 : GunWeapon
{
}

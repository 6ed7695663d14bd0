/// <summary>A row of the GodWeaponBase table.</summary>
public class Tab_GodWeaponBase : TabRow
{
}

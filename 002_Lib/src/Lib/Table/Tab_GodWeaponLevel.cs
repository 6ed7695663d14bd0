/// <summary>A row of the GodWeaponLevel table.</summary>
public class Tab_GodWeaponLevel : TabRow
{
}

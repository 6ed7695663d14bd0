/// <summary>A row of the WeaponModel table.</summary>
public class Tab_WeaponModel : TabRow
{
}

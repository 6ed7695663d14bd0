/// <summary>A row of the WeaponAnimation table.</summary>
public class Tab_WeaponAnimation : TabRow
{
}

/// <summary>A row of the WarPetEquip table.</summary>
public class Tab_WarPetEquip : TabRow
{
}

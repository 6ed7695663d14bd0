/// <summary>A row of the ShenShouEquipBase table.</summary>
public class Tab_ShenShouEquipBase : TabRow
{
}

/// <summary>A row of the EquipPartZhuHun table.</summary>
public class Tab_EquipPartZhuHun : TabRow
{
}

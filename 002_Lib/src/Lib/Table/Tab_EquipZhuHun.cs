/// <summary>A row of the EquipZhuHun table.</summary>
public class Tab_EquipZhuHun : TabRow
{
}

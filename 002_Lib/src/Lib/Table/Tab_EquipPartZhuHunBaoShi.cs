/// <summary>A row of the EquipPartZhuHunBaoShi table.</summary>
public class Tab_EquipPartZhuHunBaoShi : TabRow
{
}

/// <summary>A row of the ItemButtonLogic table.</summary>
public class Tab_ItemButtonLogic : TabRow
{
}

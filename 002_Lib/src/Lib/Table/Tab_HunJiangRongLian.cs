/// <summary>A row of the HunJiangRongLian table.</summary>
public class Tab_HunJiangRongLian : TabRow
{
}

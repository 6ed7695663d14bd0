/// <summary>A row of the BenYuanItemBase table.</summary>
public class Tab_BenYuanItemBase : TabRow
{
}

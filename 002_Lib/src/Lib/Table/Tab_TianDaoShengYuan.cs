/// <summary>A row of the TianDaoShengYuan table.</summary>
public class Tab_TianDaoShengYuan : TabRow
{
}

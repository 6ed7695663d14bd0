/// <summary>A row of the OperateResultTips table.</summary>
public class Tab_OperateResultTips : TabRow
{
}

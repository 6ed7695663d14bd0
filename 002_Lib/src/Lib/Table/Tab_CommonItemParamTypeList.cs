/// <summary>A row of the CommonItemParamTypeList table.</summary>
public class Tab_CommonItemParamTypeList : TabRow
{
}

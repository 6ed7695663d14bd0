/// <summary>A row of the JiBanAttrLevelUp table.</summary>
public class Tab_JiBanAttrLevelUp : TabRow
{
}

/// <summary>A row of the PlayerHeadInfoCfg table.</summary>
public class Tab_PlayerHeadInfoCfg : TabRow
{
}

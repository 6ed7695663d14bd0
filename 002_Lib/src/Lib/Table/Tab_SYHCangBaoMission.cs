/// <summary>A row of the SYHCangBaoMission table.</summary>
public class Tab_SYHCangBaoMission : TabRow
{
}

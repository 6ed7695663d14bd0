/// <summary>A row of the SYHBonusByStage table.</summary>
public class Tab_SYHBonusByStage : TabRow
{
}

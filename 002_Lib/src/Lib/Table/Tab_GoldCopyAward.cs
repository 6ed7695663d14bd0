/// <summary>A row of the GoldCopyAward table.</summary>
public class Tab_GoldCopyAward : TabRow
{
}

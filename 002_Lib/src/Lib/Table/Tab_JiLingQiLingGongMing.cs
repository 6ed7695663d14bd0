/// <summary>A row of the JiLingQiLingGongMing table.</summary>
public class Tab_JiLingQiLingGongMing : TabRow
{
}

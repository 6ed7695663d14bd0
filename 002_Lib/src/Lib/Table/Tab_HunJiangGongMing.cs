/// <summary>A row of the HunJiangGongMing table.</summary>
public class Tab_HunJiangGongMing : TabRow
{
}

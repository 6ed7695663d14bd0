/// <summary>A row of the DamageBoardType table.</summary>
public class Tab_DamageBoardType : TabRow
{
}

/// <summary>A row of the SYHJingXiXianGouBase table.</summary>
public class Tab_SYHJingXiXianGouBase : TabRow
{
}

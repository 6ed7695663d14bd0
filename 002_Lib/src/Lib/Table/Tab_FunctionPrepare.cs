/// <summary>A row of the FunctionPrepare table.</summary>
public class Tab_FunctionPrepare : TabRow
{
}

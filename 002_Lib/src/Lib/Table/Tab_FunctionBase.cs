/// <summary>A row of the FunctionBase table.</summary>
public class Tab_FunctionBase : TabRow
{
}

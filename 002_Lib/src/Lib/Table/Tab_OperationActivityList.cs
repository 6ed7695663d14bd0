/// <summary>A row of the OperationActivityList table.</summary>
public class Tab_OperationActivityList : TabRow
{
}

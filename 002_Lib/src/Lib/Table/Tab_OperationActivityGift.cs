/// <summary>A row of the OperationActivityGift table.</summary>
public class Tab_OperationActivityGift : TabRow
{
}

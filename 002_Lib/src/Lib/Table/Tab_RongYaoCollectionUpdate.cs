/// <summary>A row of the RongYaoCollectionUpdate table.</summary>
public class Tab_RongYaoCollectionUpdate : TabRow
{
}

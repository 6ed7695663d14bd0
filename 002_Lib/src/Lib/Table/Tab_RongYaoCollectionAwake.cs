/// <summary>A row of the RongYaoCollectionAwake table.</summary>
public class Tab_RongYaoCollectionAwake : TabRow
{
}

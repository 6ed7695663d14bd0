/// <summary>A row of the ActivityAncientSealSearch table.</summary>
public class Tab_ActivityAncientSealSearch : TabRow
{
}

/// <summary>A row of the Relation table.</summary>
public class Tab_Relation : TabRow
{
}

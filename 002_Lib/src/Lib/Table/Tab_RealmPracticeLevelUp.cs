/// <summary>A row of the RealmPracticeLevelUp table.</summary>
public class Tab_RealmPracticeLevelUp : TabRow
{
}

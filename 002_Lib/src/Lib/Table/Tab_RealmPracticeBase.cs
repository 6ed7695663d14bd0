/// <summary>A row of the RealmPracticeBase table.</summary>
public class Tab_RealmPracticeBase : TabRow
{
}

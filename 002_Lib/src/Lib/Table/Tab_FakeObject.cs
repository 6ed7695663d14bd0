/// <summary>A row of the FakeObject table.</summary>
public class Tab_FakeObject : TabRow
{
}

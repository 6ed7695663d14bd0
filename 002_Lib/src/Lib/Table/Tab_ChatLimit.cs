/// <summary>A row of the ChatLimit table.</summary>
public class Tab_ChatLimit : TabRow
{
}

/// <summary>A row of the StrDictionary table.</summary>
public class Tab_StrDictionary : TabRow
{
}

/// <summary>A row of the XueShiBaoKu table.</summary>
public class Tab_XueShiBaoKu : TabRow
{
}

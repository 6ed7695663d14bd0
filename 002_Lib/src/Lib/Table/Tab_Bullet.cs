/// <summary>A row of the Bullet table.</summary>
public class Tab_Bullet : TabRow
{
}

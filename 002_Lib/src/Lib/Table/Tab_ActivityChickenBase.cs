/// <summary>A row of the ActivityChickenBase table.</summary>
public class Tab_ActivityChickenBase : TabRow
{
}

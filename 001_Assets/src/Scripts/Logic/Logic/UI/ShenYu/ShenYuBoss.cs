/// <summary>
/// The boss page of the ShenYu window (ShenYuUILogic's Boss tab). The window makes it with CheckAndAddComp and
/// initialises it with ProcessInit, as its other pages; the page's view is the prefab's own.
/// </summary>
public class ShenYuBoss : ComponentBase
{
}

// FuncEventManager.FuncEventType: the event types that the buff handlers name through FuncEventManager and hand to
// AddCacheEventQueue/IsContainsCurList as plain ints; each equals the member of the same name in Shark.FuncEventType.
using Shark;

public partial class FuncEventManager
{
	public static class FuncEventType
	{
		public const int EnterWuYanJue = (int)Shark.FuncEventType.EnterWuYanJue;
	}
}

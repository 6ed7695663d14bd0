using Games.GlobeDefine;
using Shark;

public class GC_SyncXingHunData_Handler
{
	public static void Execute(object msg)
	{
		return;
	}
}

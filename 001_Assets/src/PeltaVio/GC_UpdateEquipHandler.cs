using Games.GlobeDefine;
using Shark;

public class GC_UpdateEquipHandler
{
	public static void Execute(object msg)
	{
	}
}

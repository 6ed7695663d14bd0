/*
 * Switches the main player's auto combat to match IsAuto, entering when it is true and leaving
 * when it is false.
 */
using Games.LogicObj;

public class GC_TellAutoCombat_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_TellAutoCombat gC_TellAutoCombat = msg as Shark.GC_TellAutoCombat;
		if (gC_TellAutoCombat == null)
		{
			return;
		}
		if (gC_TellAutoCombat.IsAuto)
		{
			Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
		}
		else
		{
			Singleton<ObjManager>.Instance.MainPlayer.LeaveAutoCombat();
		}
	}
}

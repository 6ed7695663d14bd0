/*
 * Asks the player, through an OK/Cancel box with dictionary string 24003, whether to answer a team
 * gather call. It then replies to the server with CG_GatherTeamMem carrying Result 1 for OK or -1
 * for Cancel.
 */
using Shark;
using Games;
using Games.GlobeDefine;

internal class GCGatherTeamMemHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GatherTeamMem gC_GatherTeamMem = msg as Shark.GC_GatherTeamMem;
		MessageBoxLogic.OpenOKCancelBox(
			StrDictionary.GetClientDictionaryString(24003, new object[]{ }),
			"",
			new MessageBoxLogic.OnOKClickParam(OnGatherMemClickOk),
			new MessageBoxLogic.OnCancelClickParam(OnGatherMemClickCancle),
			gC_GatherTeamMem,null);
	}

	/// <summary>
	/// The gather message comes back as param. OK copies its target scene and position into the
	/// reply, and sends nothing when there is no main player or param is not a GC_GatherTeamMem.
	/// </summary>
	public static void OnGatherMemClickOk(object param)
	{
		Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		Shark.GC_GatherTeamMem mem = param as Shark.GC_GatherTeamMem;
		Shark.CG_GatherTeamMem cg_mem = new Shark.CG_GatherTeamMem();
		if (mainPlayer != null && mem != null)
		{
			cg_mem.TargetPosX = mem.TargetPosX;
			cg_mem.TargetPosZ = mem.TargetPosZ;
			cg_mem.TargetSceneClassId = mem.TargetSceneClassId;
			cg_mem.TargetSceneInstId = mem.TargetSceneInstId;
			cg_mem.Result = 1;
			NetworkSystem.Instance.SendMessage(cg_mem);
		}
	}

	/// <summary>
	/// Cancel sends only Result -1 and leaves the target fields unset.
	/// </summary>
	public static void OnGatherMemClickCancle(object param)
	{
		Shark.CG_GatherTeamMem cg_mem = new Shark.CG_GatherTeamMem();
		cg_mem.Result = - 1;
		NetworkSystem.Instance.SendMessage(cg_mem);
	}
}

/*
 * Revives the main player through OnRelife when the scene-change relive message has IsReLive set;
 * otherwise it does nothing.
 */
using Games.LogicObj;

public class GC_ReLiveByChangeScene_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_ReLiveByChangeScene gC_ReLiveByChangeScene = msg as Shark.GC_ReLiveByChangeScene;
		if (gC_ReLiveByChangeScene == null)
		{
			return;
		}
		if (gC_ReLiveByChangeScene.IsReLive)
		{
			Singleton<ObjManager>.Instance.MainPlayer.OnRelife();
		}
	}
}

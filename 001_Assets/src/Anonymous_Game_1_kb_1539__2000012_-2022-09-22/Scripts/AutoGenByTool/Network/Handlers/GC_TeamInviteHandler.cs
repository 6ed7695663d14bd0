/*
 * Handles a team invite. If the player prefers auto-accept, the invite is accepted at once.
 * Otherwise it goes to FuncEventManager under id 3: an entry already listed under that id is
 * updated, and if there is none the invite is queued in the cache.
 */
using Shark;

internal class GC_TeamInviteHandler
{
	public static void Execute(object msg)
	{
		GC_TeamInvite gc_TeamInvite = msg as GC_TeamInvite;
		if (gc_TeamInvite == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		if (PlayerPreferenceData.AutoAcceptTeamInvite)
		{
			teamManager.ReturnAcceptInvite(gc_TeamInvite);
			return;
		}
		if (GameManager.gameManager.FuncEventManager.IsContainsCurList(3))
		{
			GameManager.gameManager.FuncEventManager.UpdateCurList_Common(3, new object[]
			{
				gc_TeamInvite
			});
			return;
		}
		GameManager.gameManager.FuncEventManager.AddCacheEventQueue(3, new object[]
		{
			gc_TeamInvite
		});
	}
}

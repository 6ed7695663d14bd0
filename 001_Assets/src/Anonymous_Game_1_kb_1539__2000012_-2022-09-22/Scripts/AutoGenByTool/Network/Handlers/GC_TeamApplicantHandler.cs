/*
 * Handles incoming join requests. With auto-accept on, each request is answered through
 * ReturnRequestJoin while MemberCount is below three, and nothing is added to the applicant list.
 * Otherwise every request is added to the applicant list and its view is refreshed.
 */
using Shark;

internal class GC_TeamApplicantHandler
{
	public static void Execute(object msg)
	{
		GC_TeamApplicant gc_TeamApplicant = msg as GC_TeamApplicant;
		if (gc_TeamApplicant == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		if (PlayerPreferenceData.AutoAcceptTeamApplicant)
		{
			for (int i = 0; i < gc_TeamApplicant.RequestList.Count; i++)
			{
				if (teamManager.MemberCount < 3)
				{
					teamManager.ReturnRequestJoin(gc_TeamApplicant.RequestList[i].UserGuid, false);
				}
			}
			return;
		}
		teamManager.AddApplicant(gc_TeamApplicant.RequestList);
		CEventManager.Instance.FireEvent(EEventType.Event_AddApplicant, null);
	}
}

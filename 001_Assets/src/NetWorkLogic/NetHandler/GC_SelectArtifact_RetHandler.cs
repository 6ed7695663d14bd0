using System.Collections.Generic;
using Shark;

// The answer to choosing (or putting away) an artifact: the list of chosen artifacts follows and the artifact panel redraws.
public class GC_SelectArtifact_RetHandler
{
	public static void Execute(object msg)
	{
		GC_SelectArtifact_Ret vMsg = msg as GC_SelectArtifact_Ret;
		if (vMsg == null)
		{
			return;
		}
		List<int> selectList = GameManager.gameManager.PlayerDataPool.ArtifactData.SelectList;
		if (vMsg.IsSelect)
		{
			if (!selectList.Contains(vMsg.Id))
			{
				selectList.Add(vMsg.Id);
			}
		}
		else
		{
			selectList.Remove(vMsg.Id);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_SelectArtifact);
	}
}

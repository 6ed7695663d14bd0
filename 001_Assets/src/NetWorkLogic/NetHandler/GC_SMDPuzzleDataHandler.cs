using Shark;

// The state of a puzzle game (picture puzzle, flying cutter), asked for by its open UI: handed to that UI.
public class GC_SMDPuzzleDataHandler
{
	public static void Execute(object msg)
	{
		GC_SMDPuzzleData vMsg = msg as GC_SMDPuzzleData;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<GC_SMDPuzzleData>(EEventType.Event_PicturePuzzle, vMsg);
	}
}

/*
 * Opens PuzzlePanel with the message's MissionRoundConfigId only when that panel is not already
 * shown. While the panel is open, the message has no effect.
 */
namespace Shark
{
	public class GC_ShowPuzzleNextHandler
	{
		public static void Execute(object msg)
		{
			GC_ShowPuzzleNext vMsg = msg as GC_ShowPuzzleNext;
			if (vMsg == null)
			{
				return;
			}
			if (null == UIManager.GetUIByUIInfo(UIInfo.PuzzlePanel))
			{
				UIManager.ShowUI(UIInfo.PuzzlePanel, OnPuzzleLoad, vMsg.MissionRoundConfigId);
			}
		}

		private static void OnPuzzleLoad(bool bSuccessed, object[] param)
		{
		}
	}
}

using System.Diagnostics;

// A floating tip of a P2 window: shown by a label, or waiting in MessageTipManager's queue for the HUD's centre tip
// panel (MessageTips, which NoLimitUILogic attaches; nothing opens that UI in the tree yet).
static class P2Tips
{
	public static bool Shown(int strId, params object[] args)
	{
		double seconds = 3;
		string text = StrDictionary.GetClientDictionaryString(strId, args);
		Stopwatch clock = Stopwatch.StartNew();
		MessageTipManager tips = GameManager.gameManager.MessagtTipManager;
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			while (tips.ContainCachedTips())
			{
				if (tips.DequeueTips().Message == text)
				{
					return true;
				}
			}
			if (World.TextShown(text, 0.05))
			{
				return true;
			}
		}
		return false;
	}
}

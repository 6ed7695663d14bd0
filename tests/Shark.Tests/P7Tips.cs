using System.Diagnostics;

// A floating tip of a P7 window: shown by a tip panel, or waiting in MessageTipManager's queue for the HUD's centre
// tip panel (MessageTips, which the HUD's NoLimitUILogic attaches; that panel is not in the HUD's view yet).
static class P7Tips
{
	public static bool Shown(int strId, double seconds = 3)
	{
		string text = StrDictionary.GetClientDictionaryString(strId);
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

using Shark;

// The floating tips the P6 jobs' code shows: MessageTipManager queues each tip for the HUD's floating-tip panel;
// a tip counts as shown when the panel shows it or it waits in the queue.
public static class P6Tips
{
	public static bool Shown(int strId)
	{
		string text = StrDictionary.GetClientDictionaryString(strId);
		MessageTipManager tips = GameManager.gameManager.MessagtTipManager;
		bool queued = false;
		while (tips.ContainCachedTips())
		{
			string message = tips.DequeueTips().Message;
			queued |= message != null && message.Contains(text);
		}
		return queued || World.TextShown(text, 1);
	}
}

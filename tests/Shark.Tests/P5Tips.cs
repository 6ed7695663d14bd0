using Shark;

// The floating tips the P5 jobs' code shows: MessageTipManager queues each tip for a floating-tip panel, which the
// main HUD of this tree does not clone; a tip counts as shown when a label shows it or it waits in the queue.
public static class P5Tips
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

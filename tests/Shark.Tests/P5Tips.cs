using Shark;

// The floating tips the P5 jobs' code shows: MessageTipManager queues each tip for a floating-tip panel, which the
// main HUD of this tree does not clone; a tip counts as shown when a label shows it or it comes into the queue
// (frames running meanwhile, for a tip that a server's reply brings).
public static class P5Tips
{
	public static bool Shown(int strId, params object[] args)
	{
		return ShownText(StrDictionary.GetClientDictionaryString(strId, args), 3);
	}

	public static bool ShownText(string text, double seconds)
	{
		MessageTipManager tips = GameManager.gameManager.MessagtTipManager;
		bool queued = false;
		World.RunUntil(() =>
		{
			while (tips.ContainCachedTips())
			{
				string message = tips.DequeueTips().Message;
				queued |= message != null && message.Contains(text);
			}
			return queued || World.TextShown(text, 0);
		}, seconds);
		return queued || World.TextShown(text, 0);
	}
}

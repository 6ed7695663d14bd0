namespace Shark
{
	/// <summary>
	/// NetworkSystem.Instance.SendMessage&lt;CG_Xxx&gt;(msg): the typed form of NetworkSystem.SendMessage(object), as
	/// the chat and relic panels call it; the message goes into the same send queue.
	/// </summary>
	public static class NetworkSystemSendExtensions
	{
		public static bool SendMessage<T>(this NetworkSystem network, T msg) where T : class
		{
			return network.SendMessage((object)msg);
		}
	}
}

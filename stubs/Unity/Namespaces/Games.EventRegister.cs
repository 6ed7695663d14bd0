// Stand-in for the namespace Games.EventRegister, which files import and never use.
namespace Games.EventRegister
{
	public static class EventRegisterNamespace
	{
	}
}

// Stand-in for the namespace Games.PetUI, which files import and never use.
namespace Games.PetUI
{
	public static class PetUINamespace
	{
	}
}

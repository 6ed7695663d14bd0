// Stand-in for the namespace CustomUIControls, which files import and never use.
namespace CustomUIControls
{
	public static class CustomUIControlsNamespace
	{
	}
}

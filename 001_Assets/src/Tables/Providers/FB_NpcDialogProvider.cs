/*
 * Closes FBProvider over this class and FB_NpcDialog; its body is empty.
 */
namespace Shark
{
	public class FB_NpcDialogProvider : FBProvider<FB_NpcDialogProvider, FB_NpcDialog>
	{
	}
}

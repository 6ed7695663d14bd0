/*
 * FB_AttributeLess rows; later AddRow for a used id overwrites the id entry.
 */
namespace Shark
{
	public class FB_AttributeLessProvider : FBProvider<FB_AttributeLessProvider, FB_AttributeLess>
	{
	}
}

/*
 * An empty subclass naming FBProvider for FB_PicturePuzzle, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_PicturePuzzleProvider : FBProvider<FB_PicturePuzzleProvider, FB_PicturePuzzle>
	{
	}
}

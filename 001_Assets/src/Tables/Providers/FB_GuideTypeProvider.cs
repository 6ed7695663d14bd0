/*
 * FB_GuideType rows; Clear empties both collections before reload.
 */
namespace Shark
{
	public class FB_GuideTypeProvider : FBProvider<FB_GuideTypeProvider, FB_GuideType>
	{
	}
}

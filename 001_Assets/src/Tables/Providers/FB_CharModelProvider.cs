/*
 * FB_CharModel store; GetDataById yields null for absent ids.
 */
namespace Shark
{
	public class FB_CharModelProvider : FBProvider<FB_CharModelProvider, FB_CharModel>
	{
	}
}

/*
 * FB_BloodBase store; AddRow casts its object argument to FB_BloodBase.
 */
namespace Shark
{
	public class FB_BloodBaseProvider : FBProvider<FB_BloodBaseProvider, FB_BloodBase>
	{
	}
}

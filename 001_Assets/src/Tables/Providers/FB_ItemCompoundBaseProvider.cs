/*
 * FB_ItemCompoundBase rows; AddRow casts objects to FB_ItemCompoundBase.
 */
namespace Shark
{
	public class FB_ItemCompoundBaseProvider : FBProvider<FB_ItemCompoundBaseProvider, FB_ItemCompoundBase>
	{
	}
}

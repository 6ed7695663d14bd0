/*
 * FB_DorveraKunDuoBaoBase store; AddRow casts rows to FB_DorveraKunDuoBaoBase.
 */
namespace Shark
{
	public class FB_DorveraKunDuoBaoBaseProvider : FBProvider<FB_DorveraKunDuoBaoBaseProvider, FB_DorveraKunDuoBaoBase>
	{
	}
}

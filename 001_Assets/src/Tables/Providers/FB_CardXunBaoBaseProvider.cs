/*
 * FB_CardXunBaoBase rows; AddRow casts each row to FB_CardXunBaoBase.
 */
namespace Shark
{
	public class FB_CardXunBaoBaseProvider : FBProvider<FB_CardXunBaoBaseProvider, FB_CardXunBaoBase>
	{
	}
}

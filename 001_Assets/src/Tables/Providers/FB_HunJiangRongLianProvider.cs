/*
 * Stores FB_HunJiangRongLian rows; AddRow casts to FB_HunJiangRongLian.
 */
namespace Shark
{
	public class FB_HunJiangRongLianProvider : FBProvider<FB_HunJiangRongLianProvider, FB_HunJiangRongLian>
	{
	}
}

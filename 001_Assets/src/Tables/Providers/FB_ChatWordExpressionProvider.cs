/*
 * FB_ChatWordExpression rows kept in ListData in insertion order.
 */
namespace Shark
{
	public class FB_ChatWordExpressionProvider : FBProvider<FB_ChatWordExpressionProvider, FB_ChatWordExpression>
	{
	}
}

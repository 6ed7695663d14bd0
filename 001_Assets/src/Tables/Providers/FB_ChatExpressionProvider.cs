/*
 * FB_ChatExpression rows; RowType names FB_ChatExpression to the loader.
 */
namespace Shark
{
	public class FB_ChatExpressionProvider : FBProvider<FB_ChatExpressionProvider, FB_ChatExpression>
	{
	}
}

/*
 * FB_BenYuanItemBase table in a single static Instance per provider type.
 */
namespace Shark
{
	public class FB_BenYuanItemBaseProvider : FBProvider<FB_BenYuanItemBaseProvider, FB_BenYuanItemBase>
	{
	}
}

/*
 * An empty subclass naming FBProvider for FB_JieYuanSlotResonance, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_JieYuanSlotResonanceProvider : FBProvider<FB_JieYuanSlotResonanceProvider, FB_JieYuanSlotResonance>
	{
	}
}

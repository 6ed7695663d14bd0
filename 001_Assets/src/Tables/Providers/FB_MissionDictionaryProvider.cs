/*
 * Closes FBProvider over this class and FB_MissionDictionary; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MissionDictionaryProvider : FBProvider<FB_MissionDictionaryProvider, FB_MissionDictionary>
	{
	}
}

/*
 * Subclasses FBProvider with itself and FB_StrDictionary as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StrDictionaryProvider : FBProvider<FB_StrDictionaryProvider, FB_StrDictionary>
	{
	}
}

/*
 * FB_ActivityQuestionBase store; each AddRow appends to ListData and sets the id entry.
 */
namespace Shark
{
	public class FB_ActivityQuestionBaseProvider : FBProvider<FB_ActivityQuestionBaseProvider, FB_ActivityQuestionBase>
	{
	}
}

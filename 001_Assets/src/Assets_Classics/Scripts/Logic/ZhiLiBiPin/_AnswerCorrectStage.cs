// _AnswerCorrectStage: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum _AnswerCorrectStage
	{
		E_ANSWER_STATE_NORMAL = 0,
		E_ANSWER_STATE_RIGHT = 1,
		E_ANSWER_STATE_RIGHT_ON_WRONG = 2,
		E_ANSWER_STATE_WRONG = 3,
	}
}

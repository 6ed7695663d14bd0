// _WitCompeteType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum _WitCompeteType
	{
		E_WITCOMPETE_TYPEE_ANSWER_RESULT_ON_RIGHT = 0,
		E_WITCOMPETE_TYPEE_ANSWER_RESULT_ON_WRONG = 1,
		E_WITCOMPETE_TYPEE_INIT = 2,
	}
}

// EMessageCode: enum, written from its uses in 1 file of the tree.
// Values: no message class of these names carries a numeric [Message(N)] id in the tree, so none is fixed by the code;
// the members are numbered in name order from 2212, above every numeric [Message] id of the tree (up to 2186), so that no two messages share an id.

namespace Shark
{
	public enum EMessageCode : ushort
	{
		CG_Suggest = 2212,
		CharListUnit = 2213,
		GC_CharList = 2214,
		GC_PlayDropEff = 2215,
		Msg_CS_Ask_Login = 2216,
		Msg_Ping = 2217,
		Msg_Pong = 2218,
	}
}

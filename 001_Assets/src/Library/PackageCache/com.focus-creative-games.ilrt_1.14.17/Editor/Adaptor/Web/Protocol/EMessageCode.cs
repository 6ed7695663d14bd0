// EMessageCode: enum, written from its uses in 1 file of the tree.
// Values: no message class of these names carries a numeric [Message(N)] id in the tree, so none is fixed by the code;
// the members are numbered in name order from 2221, above every numeric [Message] id of the tree (up to 2195) and the GameOpcode ids, so that no two messages share an id.

namespace Shark
{
	public enum EMessageCode : ushort
	{
		CG_Suggest = 2221,
		CharListUnit = 2222,
		GC_CharList = 2223,
		GC_PlayDropEff = 2224,
		Msg_CS_Ask_Login = 2225,
		Msg_Ping = 2226,
		Msg_Pong = 2227,
	}
}

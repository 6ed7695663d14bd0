// ECardXunBao: enum, written from its uses in 1 file of the tree.
// The draw's kind, as the card treasure hunt sends it and shows its result (CardTreasureHuntPanel.ShowResults: 1 单抽, 2 十连抽).

namespace Shark
{
	public enum ECardXunBao
	{
		EX_Once = 1,
		EX_Ten = 2,
	}
}

// ETitleName: enum, written from its uses in 1 file of the tree.
// name_cardTrain is the UI id UICommonTitle.Init takes: the card training window, shown as 487.

namespace Shark
{
	public enum ETitleName
	{
		name_cardTrain = UIInfo.CardTrainPanel, // the window CardTrainPanel is shown as (CardItem ShowUI(487))
	}
}

// EMingGeType: enum, written from its uses in 1 file of the tree.
// MingGeType_MaxCount: the fifth change's nine MingGe (ChangeJobLogic.InitMingGeList lights 9, "9/9").

namespace Shark
{
	public enum EMingGeType
	{
		MingGeType_MaxCount = 9,
	}
}

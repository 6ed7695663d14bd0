// ArtifactPanelType: enum, written from its uses in 1 file of the tree.
// ShenBingItensifyLogic / ZhuShenPanel.InitPanel take panelState 0 as the unlock page, which Artifactdesc stands for.

namespace Shark
{
	public enum ArtifactPanelType
	{
		Invalid = -1,
		Artifactdesc = 0,
		Artifactlevelup = 1,
	}
}

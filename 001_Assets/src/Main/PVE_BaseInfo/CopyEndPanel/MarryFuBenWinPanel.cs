/// <summary>结婚副本的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class MarryFuBenWinPanel : CopyEndResultWinPanel
{
}

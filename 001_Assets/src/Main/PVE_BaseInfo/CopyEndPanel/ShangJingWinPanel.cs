/// <summary>赏金副本的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class ShangJingWinPanel : CopyEndResultWinPanel
{
}

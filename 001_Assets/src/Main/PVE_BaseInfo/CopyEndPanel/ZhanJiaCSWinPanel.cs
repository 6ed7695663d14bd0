/// <summary>战甲副本的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class ZhanJiaCSWinPanel : CopyEndResultWinPanel
{
}

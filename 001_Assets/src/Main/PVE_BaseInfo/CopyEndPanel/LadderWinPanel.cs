/// <summary>天梯的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class LadderWinPanel : CopyEndResultWinPanel
{
}

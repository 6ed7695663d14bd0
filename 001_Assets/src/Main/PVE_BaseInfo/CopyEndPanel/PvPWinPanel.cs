/// <summary>PvP 对战的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class PvPWinPanel : CopyEndResultWinPanel
{
}

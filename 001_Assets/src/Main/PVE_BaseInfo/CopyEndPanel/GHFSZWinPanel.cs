/// <summary>公会防守战的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class GHFSZWinPanel : CopyEndResultWinPanel
{
}

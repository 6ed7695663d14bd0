/// <summary>魔能废墟的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class MoNengFeiXuWinPanel : CopyEndResultWinPanel
{
}

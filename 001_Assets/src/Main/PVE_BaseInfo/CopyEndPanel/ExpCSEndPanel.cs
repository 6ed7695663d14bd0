/// <summary>经验副本的结算面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class ExpCSEndPanel : CopyEndResultWinPanel
{
}

/// <summary>洗练副本的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class XiLianFuBenWinPanel : CopyEndResultWinPanel
{
}

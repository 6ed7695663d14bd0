/// <summary>洗练副本（GC_CopySceneEnd 结算）的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class XiLianCSWinPanel : CopyEndResultWinPanel
{
}

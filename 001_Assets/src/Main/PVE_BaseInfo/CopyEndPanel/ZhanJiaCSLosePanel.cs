/// <summary>战甲副本的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class ZhanJiaCSLosePanel : CopyEndResultLosePanel
{
}

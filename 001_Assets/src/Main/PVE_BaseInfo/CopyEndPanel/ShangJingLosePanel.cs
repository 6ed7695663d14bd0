/// <summary>赏金副本的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class ShangJingLosePanel : CopyEndResultLosePanel
{
}

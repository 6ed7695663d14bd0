/// <summary>天梯的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class LadderLosePanel : CopyEndResultLosePanel
{
}

/// <summary>PvP 对战的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class PvPLosePanel : CopyEndResultLosePanel
{
}

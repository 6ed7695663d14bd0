/// <summary>公会防守战的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class GHFSZLosePanel : CopyEndResultLosePanel
{
}

/// <summary>转职副本的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class ChangeJobLosePanel : CopyEndResultLosePanel
{
}

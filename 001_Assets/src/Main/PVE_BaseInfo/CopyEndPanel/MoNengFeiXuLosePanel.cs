/// <summary>魔能废墟的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class MoNengFeiXuLosePanel : CopyEndResultLosePanel
{
}

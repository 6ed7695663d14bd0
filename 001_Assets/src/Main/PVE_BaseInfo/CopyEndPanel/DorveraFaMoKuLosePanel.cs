/// <summary>伐魔窟（Boss 攻城）的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class DorveraFaMoKuLosePanel : CopyEndResultLosePanel
{
}

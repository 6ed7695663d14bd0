/// <summary>魔多斗兽的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class ModuodoushouLosePanel : CopyEndResultLosePanel
{
}

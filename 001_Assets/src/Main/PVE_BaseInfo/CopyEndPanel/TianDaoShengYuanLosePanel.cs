/// <summary>天道圣源的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class TianDaoShengYuanLosePanel : CopyEndResultLosePanel
{
}

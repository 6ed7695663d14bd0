/// <summary>卡牌副本（金币、洗练副本失败也用它）的失败面板（PveCopyEndUI 里），做法见 CopyEndResultLosePanel。</summary>
public class CardCopySceneLosePanel : CopyEndResultLosePanel
{
}

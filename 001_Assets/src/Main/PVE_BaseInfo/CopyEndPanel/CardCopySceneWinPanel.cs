/// <summary>卡牌副本的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class CardCopySceneWinPanel : CopyEndResultWinPanel
{
}

/// <summary>绑定元宝副本的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class BindMoneyCopySceneWin : CopyEndResultWinPanel
{
}

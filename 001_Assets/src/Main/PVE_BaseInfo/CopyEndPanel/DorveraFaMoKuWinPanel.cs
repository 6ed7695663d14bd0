/// <summary>伐魔窟（Boss 攻城）的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class DorveraFaMoKuWinPanel : CopyEndResultWinPanel
{
}

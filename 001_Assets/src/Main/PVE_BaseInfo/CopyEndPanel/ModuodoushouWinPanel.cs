/// <summary>魔多斗兽的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class ModuodoushouWinPanel : CopyEndResultWinPanel
{
}

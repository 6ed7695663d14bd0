/// <summary>虚灵仙阵的胜利面板（PveCopyEndUI 里），做法见 CopyEndResultWinPanel。</summary>
public class XuLingXianZhenWinPanel : CopyEndResultWinPanel
{
}

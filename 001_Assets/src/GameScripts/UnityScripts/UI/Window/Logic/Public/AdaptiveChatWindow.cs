/*
 * Stretches the chat panel to the full UI root height when Awake runs, so the layout fits screens
 * of any aspect.
 */
using UnityEngine;

/// <summary>
/// 不基于修改代码的机制，全局设置聊天面板对异性屏的适应效果
/// 如果有更新，直接修改预设文件即可
/// </summary>
internal class AdaptiveChatWindow : ComponentBase
{
    public UITexture BackGround;
    public Transform Bottom;
    public UIWidget Container;
    public UIPanel ScrollViewPanel;

    /// <summary>
    /// 根据UI比例，调整滚动容器的高度，保证底部View的内容保持在原位
    /// 调整SrcollViewGrid的高度，否则在UI设计屏幕上，排版会有变动
    /// </summary>
    private const int ScrollViewOffsetY = 126;

    public override void Awake()
    {
        var attList = GetAttrList();
        // These attribute indexes are fixed, so the prefab's list order must match them.
        this.BackGround = attList.m_lstGameObj[25].GetComponent<UITexture>();
        this.Bottom = attList.m_lstGameObj[27].transform;
        this.Container = attList.m_lstGameObj[29].GetComponent<UIWidget>();
        this.ScrollViewPanel = attList.m_lstGameObj[30].GetComponent<UIPanel>();
        this.Start();
    }

    public void Start()
    {
        // For example, an active height of 1334 gives a background 1336 high, the bottom bar at y
        // -667 (the lower screen edge), and a clip region and container each 1208 high.
        var offset = UIRoot.list[0].activeHeight;
        this.BackGround.height = offset + 2;
        var bottomPos = this.Bottom.localPosition;
        bottomPos.y = -offset / 2f;
        this.Bottom.localPosition = bottomPos;
        var clipRange = this.ScrollViewPanel.baseClipRegion;
        offset -= ScrollViewOffsetY;
        clipRange.w = offset;
        this.ScrollViewPanel.baseClipRegion = clipRange;
        this.Container.height = offset;
    }
}

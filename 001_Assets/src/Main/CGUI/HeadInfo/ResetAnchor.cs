/*
 * Once the first frame has ended, either moves its parent to a far offset or adds a UIAnchor with
 * the configured side. Which one depends on whether the PopUIRoot under the first UI root has
 * children, whether an NPC right dialog is open and the parent's name. Event_ResetgAnchor runs
 * SetAnchor again later.
 */
using System.Collections;
using UnityEngine;
using System;
using Shark;

public class ResetAnchor : ComponentBase
{
    public UIAnchor.Side side = UIAnchor.Side.Center;
    public override void Awake()
    {
        OnEnable();
        AddAndProcessCoroutine(SetAnchorEnu());
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetgAnchor, SetAnchor);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetgAnchor, SetAnchor);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private IEnumerator SetAnchorEnu()
    {
        // The checks below see the UI state at the end of the first frame, not during Awake.
        yield return new WaitForEndOfFrame();
        // Requires at least one UIRoot with a child named PopUIRoot.
        if (UIRoot.list[0].transform.Find("PopUIRoot").transform.childCount == 0)
        {
            if (UIManager.GetUIByUIInfo(EUIID.UI_NpcDialogRight) != null)
            {
                // Moves the parent to 5000,5000, far from the UI origin, while the NPC right
                // dialog is open.
                transform.parent.localPosition = new Vector3(5000, 5000, 0);
            }
            else
            {
                SetAnchor();
            }
        }
        else
        {
            InitFirstLoad_NpcDialogUI();
        }


    }

    /// <summary>
    /// 初始化加载，副本按钮UI
    /// </summary>
    public void InitFirstLoad_CopySceneBtnUI()
    {
        if (UIManager.GetUIByUIInfo(EUIID.UI_NpcDialogRight) != null)
        {
            transform.parent.localPosition = new Vector3(5000, 5000, 0);
        }
    }

    /// <summary>
    /// 初始化加载，Npc对话
    /// </summary>
    private void InitFirstLoad_NpcDialogUI()
    {
        // With popups present, only parents whose name contains NpcDialogRoot are moved away;
        // others stay where they are.
        if (transform.parent.name.Contains("NpcDialogRoot"))
        {
            transform.parent.localPosition = new Vector3(5000, 5000, 0);
        }
    }

    /// <summary>
    /// 设置Anchor的位置
    /// </summary>
    private void SetAnchor()
    {
        if (transform.parent.name.Contains("CopySceneRankUI"))
        {
            transform.parent.localPosition = new Vector3(0, 0, 0);
        }
        // Adds the anchor only once; later calls do not change the side of an existing anchor.
        if (!gameObject.GetComponent<UIAnchor>())
        {
            gameObject.AddComponent<UIAnchor>().side = side;
        }

    }
}

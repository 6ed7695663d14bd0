/*
 * Plays a staged reveal of newly unlocked rune items, then offers a confirm button. Awake resolves
 * its objects, hides the button, and calls Start and OnEnable explicitly. Start asks TowerPanel
 * for the unlock list based on the tower reward mission value. An empty list opens the
 * StructureGemGu window; otherwise UnLockNewFuWen runs, which is also the Event_UnLockNewFuWen
 * handler. That method picks a title and starts a coroutine that reveals one item every 0.2
 * seconds, then queues ShowBtns. OnDisable unregisters the handler, removes the effect groups and
 * sets GameManager.IsShowMain.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using Shark;
using UnityEngine;
using ILRuntime.Runtime;
using System.Text;

public class UnLockNewFuWenPanel : ComponentBase
{
    GameObject m_prfbNewFnWenItem;
    UIGrid m_grid;
    UIGrid m_effectGrid;
    GameObject m_redrawBtn;
    GameObject m_effectPoint;
    List<NewFuWenItem> m_lstNewFuWen;

    GameObject m_titleType;
    GameObject m_titleKong;

    GameObject emptyNode;
    /// <summary>
    /// Serves as both the asset name after "WSUIEffect/" and the group name that OnDisable removes.
    /// </summary>
    string EFFECT_NAME_REDRAW = "WS_UI_lingqu_02";

    public override void Awake()
    {
        SetAttributes();

        // The button stays hidden until ShowBtns runs after the last item has been revealed.
        m_redrawBtn.SetActive(false);
        m_lstNewFuWen = new List<NewFuWenItem>();

        Start();
        OnEnable();
    }


    void SetAttributes()
    {
        AttributeList al = GetAttrList();
        m_prfbNewFnWenItem = al.m_lstGameObj[0];
        m_grid = al.m_lstGameObj[1].GetComponent<UIGrid>();
        m_effectGrid = al.m_lstGameObj[2].GetComponent<UIGrid>();
        m_redrawBtn = al.m_lstGameObj[3];
        m_effectPoint = al.m_lstGameObj[4];
        m_titleType = al.m_lstGameObj[5];
        m_titleKong = al.m_lstGameObj[6];

        emptyNode = UIManager.CreateEmptyNode(gameObject);
        m_redrawBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(GotoNextLevelBtnOnClick));
    }

    void Start()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(23006);

        List<int> tmpVipIdList = new List<int>();
        List<int> tmpItemIdList = new List<int>();
        List<int> tmpGiftIdList = new List<int>();
        // Only the returned list drives the reveal; the vip, item and gift lists filled by ref are
        // not read here.
        List<int> tmpLstJobsItemIdList=TowerPanel.GetUnLockFuWenList(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TowerRewardId), ref tmpVipIdList , ref tmpItemIdList , ref tmpGiftIdList);
        if (tmpLstJobsItemIdList.Count > 0)
        {
            UnLockNewFuWen(tmpLstJobsItemIdList);
        }
        else
        {
            UIManager.ShowUI(EUIWindow.StructureGemGu);
        }
    }
    
    IEnumerator StartShowFuWenIcon(List<int> lstItemId)
    {
        // Waits before creating any slot, so the reveal begins 0.2 seconds after it is started.
        yield return new WaitForSeconds(0.2f);

        GameObject go=null;
        NewFuWenItem pkScriptTemp = null;
        for (int i = 0; i < lstItemId.Count; i++)
        {
            // All slots are created before any is filled so that Reposition lays out the full row;
            // child i of each grid then matches lstItemId[i], provided both grids start empty.
            go = NGUITools.AddChild(m_grid.gameObject, m_prfbNewFnWenItem);
        }

        for (int i = 0; i < lstItemId.Count; i++)
        {
            NGUITools.AddChild(m_effectGrid.gameObject,emptyNode);
        }

        m_effectGrid.Reposition();
        m_grid.Reposition();
       

        for (int i = 0; i < lstItemId.Count; i++)
        {
            go = m_grid.transform.GetChild(i).gameObject;
            // Each slot is hidden until it is configured, then shown in turn to produce the
            // staggered reveal.
            go.SetActive(false);

            pkScriptTemp = CheckAndAddComp<NewFuWenItem>(go);
            pkScriptTemp.ItemId = lstItemId[i];
            m_lstNewFuWen.Add(pkScriptTemp);

            // An id of -1 shows the inlay icon and fixed white text in place of item info.
            if (pkScriptTemp.ItemId == -1)//方便策划临时添加新内容
            {
                pkScriptTemp.m_itemInfoContainer.SetActive(false);
                pkScriptTemp.m_inlayIcon.SetActive(true);
                pkScriptTemp.m_nameLabel.text= StrDictionary.GetClientDictionaryString(1667055);
                pkScriptTemp.m_nameLabel.gameObject.SetActive(true);
                pkScriptTemp.m_nameLabel.color = Color.white;
            }
            else
            {
                // An unknown id skips the rest of this pass: the slot stays hidden, with no
                // effect, sound or wait, and if it is the last id ShowBtns is not started.
                if (FB_CommonItemProvider.Instance.GetDataById(lstItemId[i]) == null)
                    continue;

                pkScriptTemp.m_itemInfoContainer.SetActive(true);
                pkScriptTemp.m_inlayIcon.SetActive(false);

                Games.Item.CItem pkItem = new Games.Item.CItem();
                pkItem.ItemId = lstItemId[i];
               pkScriptTemp.Init(lstItemId[i]);

                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_wupin_02", pkScriptTemp.m_onceEffectPoint.gameObject, 0, "WS_UI_wupin_02", 5000);
            }

            go.SetActive(true);
            
            
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_fuwen_jin_01", m_effectGrid.GetChild(i).gameObject, 0, "WS_fuwen_jin_01", -1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(21043);

            // The last item queues ShowBtns as a separate coroutine; this loop still waits its
            // final 0.2 seconds.
            if (i == lstItemId.Count - 1)
            {
                AddAndProcessCoroutine(ShowBtns());
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    IEnumerator ShowBtns()
    {
        yield return new WaitForSeconds(0.3f);
        m_redrawBtn.SetActive(true);
        // Creates the effect only when the effect point has no children, so repeated calls add no
        // extra copies.
        if (m_effectPoint.transform.childCount <= 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("WSUIEffect/");
            sb.Append(EFFECT_NAME_REDRAW);
            EffectManager.Instance.CreateEffect(sb.ToString(), m_effectPoint.gameObject, 0, EFFECT_NAME_REDRAW, -1);
        }

    }



    /// <summary>
    /// 确定按钮，活动确定
    /// </summary>
    public void GotoNextLevelBtnOnClick()
    {
        // A mission value other than 101 closes this window and reopens Tower; a value of exactly
        // 101 only closes it, using different close arguments.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TowerRewardId) != 101)
        {
            UIManager.CloseUI(EUIWindow.StructureGemGu, false, true);
            UIManager.ShowUI(EUIWindow.Tower);
        }
        else
        {
            UIManager.CloseUI(EUIWindow.StructureGemGu, true);
        }
    }

    void UnLockNewFuWen(List<int> lstItemId)
    {
        if (lstItemId == null)
        {
            return;
        }

        // The empty title is shown only for a single -1 placeholder, e.g. [-1] shows m_titleKong
        // while [-1, 5] shows m_titleType.
        m_titleKong.SetActive(lstItemId.Count == 1 && lstItemId[0] == -1);
        m_titleType.SetActive(!m_titleKong.activeSelf);

        AddAndProcessCoroutine(StartShowFuWenIcon(lstItemId));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_UnLockNewFuWen, UnLockNewFuWen);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_UnLockNewFuWen, UnLockNewFuWen);
        // Removes every effect group this panel creates, including the per-item and per-slot
        // effects.
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_REDRAW);
        EffectManager.Instance.RemoveByGroupName("WS_UI_wupin_02");
        EffectManager.Instance.RemoveByGroupName("WS_fuwen_jin_01");
        GameManager.IsShowMain = true;
    }

    public override void OnDestroy()
    {
        OnDisable();
        GameManager.IsShowMain = true;
    }
}

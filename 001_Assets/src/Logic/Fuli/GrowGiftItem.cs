/*
 * Shows one day's row in the grow gift list. Init fills the day label, the item slots and one of
 * three button states from a config row and a state code. The claim button then sends that row's
 * id to the server.
 */
using Games.Item;
using UnityEngine;
using Shark;

/// <summary>
/// 单日成长礼包目录
/// </summary>
public class GrowGiftItem : ComponentBase
{
    private Transform m_itemShowRoot;
    private UILabel m_dayDescLabel;
    private UIButton m_lingQuBtn;
    private GameObject m_alreadyGetBtn;
    private GameObject m_canNotGetBtn;

    private int bitNum;
    private int m_id;

    public override void Awake()
    {
        // bitNum is computed once here and passed to every item slot that Init fills.
        bitNum = Utils.GetBitNumOfItemShowTypeList(16000);
        InitInspector();
        // Calls OnEnable itself once binding is done.
        OnEnable();
    }

    void InitInspector()
    {
        var attrs = GetAttrList();
        m_itemShowRoot = attrs.m_lstGameObj[0].transform;
        m_alreadyGetBtn = attrs.m_lstGameObj[1];
        m_canNotGetBtn = attrs.m_lstGameObj[2];
        m_dayDescLabel = attrs.m_lstLabel[0];
        m_lingQuBtn = attrs.m_lstUIButton[0];
        // The click handler is added once here, so it reads whatever m_id the latest Init stored.
        m_lingQuBtn.onClick.Add(new EventDelegate(OnLingQuBtnClick));
    }

    public void Init(FB_GrowUpBag data, int state)
    {
        m_id = data.ID;
        m_dayDescLabel.text = StrDictionary.GetClientDictionaryString(30030204, data.Days);
        for(int i = 0; i < m_itemShowRoot.childCount; i++)
        {
            var child = m_itemShowRoot.GetChild(i);
            // Slot i shows item i only when i is inside the item list and its id is positive; with
            // 4 slots and ids [a, 0, b], slots 0 and 2 show while 1 and 3 hide.
            if (i + 1 > data.ItemIDListLength)
            {
                child.gameObject.SetActive(false);
                continue;
            }

            if (data.GetItemIDList(i) > 0)
            {
                if (!child.gameObject.activeSelf)
                {
                    child.gameObject.SetActive(true);
                }
                var childCtrl = CheckAndAddComp<UIItemCtrl>(child.gameObject);
                CItem item = new CItem();
                item.ItemId = data.GetItemIDList(i);
                item.ItemCount = data.GetItemNumList(i);
                childCtrl.ChangeItem(item, bitNum);
                childCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        // State 0 shows the can-not-get marker, 1 the claim button and 2 the already-got marker;
        // any other value leaves the previous buttons as they were.
        switch (state)
        {
            case 0:
                //不能领取状态
            {
                m_lingQuBtn.gameObject.SetActive(false);
                m_alreadyGetBtn.SetActive(false);
                m_canNotGetBtn.SetActive(true);
            }
                break;
            case 1:
                //可以领取状态
            {
                m_lingQuBtn.gameObject.SetActive(true);
                m_alreadyGetBtn.SetActive(false);
                m_canNotGetBtn.SetActive(false);
            }
                break;
            case 2:
                //已经领取状态
            {
                m_lingQuBtn.gameObject.SetActive(false);
                m_alreadyGetBtn.SetActive(true);
                m_canNotGetBtn.SetActive(false);
            }
                break;
        }
    }

    void OnLingQuBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Sends the id saved by Init and does not touch the buttons, so the state changes only
        // when Init runs again; before any Init, m_id is 0.
        var vCmd = new CG_ChengZhangLibao_Ask();
        vCmd.IdData = m_id;
        NetworkSystem.Instance.SendMessage(vCmd);
    }
}

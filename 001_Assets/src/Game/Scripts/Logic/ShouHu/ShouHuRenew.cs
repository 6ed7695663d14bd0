/*
 * Shows the renew panel for a ShouHu item. When Event_UpdateShouHuPanel fires with an item, Init
 * passes it to the child ShouHuRenewTag, which fills in prices and attributes, and then renders
 * the item's model into a texture. One FakeObject is kept between calls and is rebuilt only when
 * the item id changes. Disabling the panel hides the model and keeps it for reuse, while
 * destroying the panel hides it with true and drops the reference.
 */
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

public class ShouHuRenew : ComponentBase
{
    private UITexture m_TexModel;
    private ShouHuRenewTag m_ShouHuRenewTag;

    private FakeObject m_FakeObj;
    private int m_nFakeObjItemId = -1;

    public override void Awake()
    {
        // UI references are bound first, and then OnEnable registers the update handler.
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
        // Opening this panel closes the two related ShouHu dialogs and clears the guild-warehouse
        // equip flag before it starts listening for panel updates.
        UIManager.CloseUI(EUIID.UI_RenewShouHu_Ask, true, false);
        UIManager.CloseUI(EUIID.UI_QiangHuaShouHu, true, false);
        GameManager.gameManager.PlayerDataPool.IsGetEquipByGuildWarehouse = false;
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_UpdateShouHuPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_UpdateShouHuPanel, Init);
        DisVar();
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    public void Init(CItem vCItem)
    {
        if (vCItem == null)
        {
            return;
        }
        if (m_ShouHuRenewTag != null)
        {
            m_ShouHuRenewTag.Init(vCItem);
        }

        ShowTexModel(vCItem.ItemId);
    }

    #region Private

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();

        GameObject goTagRenew = attrList.m_lstGameObj[(int)EShouHuRenewType.eShouHuRenewType_ShouHuRenewTag];
        if (goTagRenew != null)
            m_ShouHuRenewTag = CheckAndAddComp<ShouHuRenewTag>(goTagRenew);

        m_TexModel = attrList.m_lstTexture[0];

        // The first button in the attribute list closes this panel.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
    }

    private void InitVar()
    {
        m_FakeObj = null;
    }

    private void ResetInspector()
    {
        m_TexModel = null;
        m_ShouHuRenewTag = null;
    }

    private void ResetVar()
    {
        if (m_FakeObj != null)
        {
            // HideFakeObj gets true here and false in DisVar. Dropping the reference makes the
            // next ShowTexModel build a new object.
            m_FakeObj.HideFakeObj(true);
            m_FakeObj = null;
        }
    }

    private void DisVar()
    {
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(false);
        }
    }


    // 关闭界面
    private void OnClickClose()
    {
        UIManager.CloseUI(EUIID.UI_ShouHuRenew);
    }

    private void ShowTexModel(int nItemId)
    {
        // A model built for a different item is discarded. The same item id goes to the else
        // branch and is just shown again.
        if (m_FakeObj != null && m_nFakeObjItemId != nItemId)
        {
            m_FakeObj.HideFakeObj(true);
            m_FakeObj = null;
        }
        if (m_FakeObj == null)
        {
            // The id is recorded before the table lookup. So when no row or no model id is found,
            // the uninitialised FakeObject still counts as built for this item.
            m_nFakeObjItemId = nItemId;
            m_FakeObj = new FakeObject();
            FB_ShouHuBase fb_ShouHu = FB_ShouHuBaseProvider.Instance.GetDataById(nItemId);
            if (fb_ShouHu != null)
            {
                if (fb_ShouHu.FakeObjRenewId != -1)
                {
                    m_FakeObj.initFakeObject(fb_ShouHu.FakeObjRenewId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);

                    // The panel texture shows whatever the fake-object camera renders into its
                    // target texture.
                    m_TexModel.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
                    m_TexModel.gameObject.SetActive(true);
                    // The two listed item ids put the model at x 191, and every other id puts it
                    // at x -152.
                    if (nItemId == 110010043 || nItemId == 110010053)
                    {
                        m_TexModel.transform.localPosition = new Vector3(191f, 128f, 0f);
                    }
                    else
                    {
                        m_TexModel.transform.localPosition = new Vector3(-152f, 128f, 0f);
                    }
                }
            }
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
    }

    #endregion
}

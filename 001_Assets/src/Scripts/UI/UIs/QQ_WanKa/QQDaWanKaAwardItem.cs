/*
 * Shows one reward row: SetData stores a reward table id, and UpdateInfo reads that
 * FB_QQDaWanKaReward record, sets its name, shows one of three buttons by claim status and fills
 * the grid with one item icon per valid id and count pair. Clicking the get button only sends
 * CG_QQDaWanKaReward_Ask with the stored id. The row does not redraw itself after that, so
 * UpdateInfo has to run again to show a new status. Awake binds the fields, so it must run before
 * SetData.
 */
using UnityEngine;
using Shark;
using Games.Item;

public class QQDaWanKaAwardItem : ComponentBase
{
    private int mId;
    private GameObject mGetBtnGo;
    private GameObject mUnlockBtnGo;
    private UIGrid mGrid;
    private GameObject mPrefab;
    private GameObject mItemRoot;
    private UILabel mNameLab;
    private GameObject mHaveGot;

    public override void Awake()
    {
        base.Awake();

        // The indexes follow the slot order of the prefab's attribute list. Reordering that list
        // breaks this binding.
        AttributeList attrs = GetAttrList();
        mGetBtnGo = attrs.m_lstGameObj[0];
        mUnlockBtnGo = attrs.m_lstGameObj[1];
        mGrid = attrs.m_lstGameObj[2].GetComponent<UIGrid>();
        mPrefab = attrs.m_lstGameObj[3];
        mItemRoot = attrs.m_lstGameObj[4];
        mNameLab = attrs.m_lstLabel[0];
        mHaveGot = attrs.m_lstGameObj[5];

        UIEventListener.Get(mGetBtnGo).onClick = OnGetAwardBtnClicked;
    }

    private void OnGetAwardBtnClicked(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        CG_QQDaWanKaReward_Ask ask = new CG_QQDaWanKaReward_Ask();
        ask.Id = mId;
        NetworkSystem.Instance.SendMessage(ask);
    }

    public void SetData(int id)
    {
        mId = id;
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        FB_QQDaWanKaReward dwkReward = FB_QQDaWanKaRewardProvider.Instance.GetDataById(mId);

        UIManager.SetLabel(mNameLab, dwkReward.Name);

        // UpdateInfo can run many times on the same row, and the loop below only adds icons.
        // Children from an earlier call are hidden here first.
        NGUITools.HideChildren(mGrid, mItemRoot);

        // Status 1 shows the get button, 0 the unlock button and 2 the already-got marker. Any
        // other value hides all three.
        int status = GameManager.gameManager.PlayerDataPool.QQGameData.CheckGetDaWanKaReward(dwkReward);

        UIChecker.SetActive(mGetBtnGo, status == 1);
        UIChecker.SetActive(mUnlockBtnGo, status == 0);
        UIChecker.SetActive(mHaveGot, status == 2);

        int count = dwkReward.RewardIDListLength;
        for (int i = 0; i < count; ++i)
        {
            int itemId = dwkReward.GetRewardIDList(i);
            int itemCount = dwkReward.GetRewardCountList(i);

            // Pairs with a non-positive id or count are skipped. For example, (0, 5) gives no
            // icon, so the grid can hold fewer icons than RewardIDListLength.
            if (itemId > 0 && itemCount > 0)
            {
                GameObject go = NGUITools.GetChild(mGrid, mItemRoot, mPrefab);
                UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(go);
                CItem citem = new CItem();
                citem.ItemShowGetPath = false;
                uiItemCtrl.SetDefaultButtonClick();

                // A recycled control keeps its CItem, which is cleared and reused. A new one is
                // made only when the control has none.
                CItem item = uiItemCtrl.Item;
                if (item != null)
                    item.CleanUp();
                else
                    item = new CItem();

                item.ItemId = itemId;
                item.ItemCount = itemCount;
                item.BindFlag = true;
                uiItemCtrl.ChangeItem(item);
                // Icons here are display only: clicks show no button or get path, and the name
                // label is hidden.
                uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                uiItemCtrl.m_ShowGetPath = false;
                uiItemCtrl.m_ItemName.gameObject.SetActive(false);
            }
        }
        // Runs once after the loop, so the grid lays out the final icon count.
        mGrid.Reposition();
    }
}

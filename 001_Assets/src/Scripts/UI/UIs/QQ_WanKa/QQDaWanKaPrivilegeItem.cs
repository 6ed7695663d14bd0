/*
 * Shows one privilege row of a tier. SetData stores the privilege id and the tier id, and
 * UpdateInfo fills name, tip and icon from FB_QQDaWanKaPrivilege and chooses buttons by the
 * player's level against the tier's Level. Type 1 privileges can show a get button when
 * CheckFanLiYuanbaoCanGet allows it; otherwise the extra button shows. The extra button opens UI
 * 309 for type 1, or else the record's Url. The get button checks the player against the tier
 * again before it sends the claim request.
 */
using UnityEngine;
using Shark;

public class QQDaWanKaPrivilegeItem : ComponentBase
{
    private int mId;
    private int mDaWanKaId;
    private GameObject mGetBtnGo;
    private GameObject mExBtnGo;
    private GameObject mUnLockGo;
    private UILabel mNameLab;
    private UILabel mDescLab;
    private UISprite mIconSp;
    public override void Awake()
    {
        base.Awake();

        AttributeList attrs = GetAttrList();
        mGetBtnGo = attrs.m_lstGameObj[0];
        mExBtnGo = attrs.m_lstGameObj[1];
        mUnLockGo = attrs.m_lstGameObj[2];
        mNameLab = attrs.m_lstLabel[0];
        mDescLab = attrs.m_lstLabel[1];
        mIconSp = attrs.m_lstSprite[0];

        UIEventListener.Get(mGetBtnGo).onClick = OnGetBtnClicked;
        UIEventListener.Get(mExBtnGo).onClick = OnExtBtnClicked;
    }

    /// <summary>
    /// The record is read at click time from mId, so the button follows the latest SetData.
    /// </summary>
    private void OnExtBtnClicked(GameObject go)
    {
        FB_QQDaWanKaPrivilege dwkPri = FB_QQDaWanKaPrivilegeProvider.Instance.GetDataById(mId);
        if (dwkPri.Type == 1)
        {
            UIManager.ShowUI(309);
        }
        else
        {
            Application.OpenURL(dwkPri.Url);
        }
    }

    private void OnGetBtnClicked(GameObject go)
    {
        QQGameData qqGameDt = GameManager.gameManager.PlayerDataPool.QQGameData;
        FB_QQDaWanKa daWanKa = FB_QQDaWanKaProvider.Instance.GetDataById(mDaWanKaId);
        // Either score or level is enough here. For example, score 500 against 400 sends the
        // request even with level 2 against 3. If neither is enough, UI 309 opens instead.
        if (qqGameDt.QQDataWanKaInfo.Score >= daWanKa.Score || qqGameDt.QQDataWanKaInfo.Level >= daWanKa.Level)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

            // The request sets no fields.
            CG_QQDaWanKaDiscountYuanBaoReward_Ask ask = new CG_QQDaWanKaDiscountYuanBaoReward_Ask();
            NetworkSystem.Instance.SendMessage(ask);
        }
        else
        {
            UIManager.ShowUI(309);
        }
    }

    public void SetData(int id, int daWanKaId)
    {
        mId = id;
        mDaWanKaId = daWanKaId;
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        FB_QQDaWanKaPrivilege dwkPri = FB_QQDaWanKaPrivilegeProvider.Instance.GetDataById(mId);

        UIManager.SetLabel(mNameLab, dwkPri.Name);
        UIManager.SetLabel(mDescLab, dwkPri.Tip);
        UIChecker.SetSprite(mIconSp, dwkPri.Icon);

        FB_QQDaWanKa daWanKa = FB_QQDaWanKaProvider.Instance.GetDataById(mDaWanKaId);
        QQGameData qqGameDt = GameManager.gameManager.PlayerDataPool.QQGameData;

        // Only level counts for unlocking here. For example, player level 3 and tier level 3
        // unlock the row.
        bool isUnLock = qqGameDt.QQDataWanKaInfo.Level >= daWanKa.Level;

        if (isUnLock)
        {
            UIChecker.SetActive(mUnLockGo, false);
            // For type 1 the get and extra buttons never show together: get when claimable, extra
            // otherwise.
            if (dwkPri.Type == 1)
            {
                bool canGet = qqGameDt.CheckFanLiYuanbaoCanGet(daWanKa.Level);
                UIChecker.SetActive(mGetBtnGo, canGet);
                UIChecker.SetActive(mExBtnGo, !canGet);
            }
            else
            {
                UIChecker.SetActive(mGetBtnGo, false);
                UIChecker.SetActive(mExBtnGo, true);
            }


        }
        else
        {
            // A locked row shows only the lock marker.
            UIChecker.SetActive(mUnLockGo, true);
            UIChecker.SetActive(mGetBtnGo, false);
            UIChecker.SetActive(mExBtnGo, false);
        }
    }
}

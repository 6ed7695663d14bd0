/*
 * Drives one tab for a tier id. SetData stores the id and a selection callback; a click passes the
 * id to that callback. UpdateStatus gets the selected id and switches the active and inactive
 * visuals and the red point. SetData must come before any click, since the click calls the stored
 * callback.
 */
using UnityEngine;
using Shark;

public class QQDaWanKaTabBtn : ComponentBase
{
    private int mId;
    private GameObject mActiveGo;
    private GameObject mUnActiveGo;
    private GameObject mRedPointGo;

    public override void Awake()
    {
        base.Awake();

        AttributeList attrs = GetAttrList();
        mActiveGo = attrs.m_lstGameObj[0];
        mUnActiveGo = attrs.m_lstGameObj[1];
        mRedPointGo = attrs.m_lstGameObj[2];

        UIEventListener.Get(gameObject).onClick = OnTabBtnClicked;
    }

    private void OnTabBtnClicked(GameObject go)
    {
        OnSelectCallback(mId);
    }

    private System.Action<int> OnSelectCallback;

    public void SetData(int id, System.Action<int> onTabBtnStatusChange)
    {
        mId = id;
        OnSelectCallback = onTabBtnStatusChange;
    }

    /// <summary>
    /// For example, with id 2 selected, the tab whose mId is 2 shows its active object and all
    /// other tabs show inactive.
    /// </summary>
    public void UpdateStatus(int id)
    {
        UIChecker.SetActive(mActiveGo, mId == id);
        UIChecker.SetActive(mUnActiveGo, mId != id);
        UIChecker.SetActive(mRedPointGo, IsHaveRedPoint());
    }

    /// <summary>
    /// Both checks use the tier's Level. The second check runs only when the first is false.
    /// </summary>
    private bool IsHaveRedPoint()
    {
        bool haveRedPoint = false;
        FB_QQDaWanKa daWanKa = FB_QQDaWanKaProvider.Instance.GetDataById(mId);
        QQGameData qqGameDt = GameManager.gameManager.PlayerDataPool.QQGameData;
        haveRedPoint = qqGameDt.CheckFanLiYuanbaoCanGet(daWanKa.Level);

        if (!haveRedPoint)
        {
            haveRedPoint |= qqGameDt.CheckDaWanKaRedPiont(daWanKa.Level);
        }

        return haveRedPoint;
    }
}

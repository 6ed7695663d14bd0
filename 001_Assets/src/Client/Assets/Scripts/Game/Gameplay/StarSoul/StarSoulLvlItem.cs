/*
 * A row in the star soul list, showing one unit. Awake takes its widgets from the attribute list
 * by fixed index. SetData must run before anything else, since every other method reads mData or
 * the callback. UpdateInfo draws the whole row from the player's star soul data.
 * SetItemSelectStatus and SetBattleStarSoul are then called with the current ids, and change the
 * widgets only when this row gains or loses the highlight or in-use mark. They track that with
 * cached ids.
 */
using Shark;
using UnityEngine;

// ReSharper disable once IdentifierTypo
class StarSoulLvlItem : ComponentBase
{
    private FB_StarSoulUnitBase mData;
    private UISprite mItemIconSp;
    private UILabel mNameLab;
    private UILabel mLvlLab;
    private GameObject mStarGo;
    private GameObject mUnlockGo;
    private GameObject mSelectGo;
    private GameObject mReadPoint;
    private UISprite mBoaderSp;
    private UISprite mBgSp;
    private Transform mStarTran;

    public override void Awake()
    {
        base.Awake();
        var listCompent = GetAttrList();

        // Indexes must match the order of the inspector attribute lists. Game objects are star,
        // in-use mark, lock and red point. Sprites are icon, border and background.
        mStarGo = listCompent.m_lstGameObj[0];
        mStarTran = mStarGo.transform;
        mSelectGo = listCompent.m_lstGameObj[1];
        mUnlockGo = listCompent.m_lstGameObj[2];
        mReadPoint = listCompent.m_lstGameObj[3];
        mNameLab = listCompent.m_lstLabel[0];
        mLvlLab = listCompent.m_lstLabel[1];
        mItemIconSp = listCompent.m_lstSprite[0];
        mBoaderSp = listCompent.m_lstSprite[1];
        mBgSp = listCompent.m_lstSprite[2];
        listCompent.m_lstUIButton[0].onClick.Add(new EventDelegate(OnItemClicked));
    }

    void OnItemClicked()
    {
        // Passes this row's config ID to the callback stored by SetData.
        OnStarSoulSelect(mData.ID);
    }

    public int GetID()
    {
        return mData.ID;
    }

    public void SetData(FB_StarSoulUnitBase data, System.Action<int> SelectCallBack)
    {
        mData = data;
        OnStarSoulSelect = SelectCallBack;
    }

    /// <summary>
    /// 根据策划需求，当装备最高等级时隐藏
    /// 可筛选
    /// </summary>
    public bool IsVisible()
    {
        bool maxLevel = GameManager.gameManager.PlayerDataPool.StarSoulData.GetStarSoulLevel(mData.ID) >= mData.MaxLevel;
        bool isHide = PlayerPreferenceData.StarSoulHideMaxLevel;

        // The row is hidden only when both hold. For example, level 10 with MaxLevel 10 and the
        // preference on gives false; with the preference off it gives true.
        return !maxLevel || !isHide;
    }

    public bool IsUnlock()
    {
        // True for a negative level, the same test UpdateInfo uses to draw the row as locked.
        return GameManager.gameManager.PlayerDataPool.StarSoulData.GetStarSoulLevel(mData.ID) < 0;
    }

    /// <summary>
    /// Holds this row's ID while it is highlighted and -1 otherwise, so repeated calls with the
    /// same selection skip the widget updates.
    /// </summary>
    private int lasSelectId = -1;

    public void SetItemSelectStatus(int curSelectId)
    {
        StarSoulData starData = GameManager.gameManager.PlayerDataPool.StarSoulData;
        
        if (this.GetID() == curSelectId)
        {
            // Acts only on the change into the selected state.
            if (lasSelectId != curSelectId)
            {
                //设置等级文本内容
                if (starData.GetStarSoulLevel(GetID()) > 0)
                {
                    // A level above 0 keeps its number and is only recoloured. Level 0 or below
                    // has its text replaced by a dictionary string.
                    UIManager.SetLabelColor(mLvlLab, "[2d303cff]"); //"#2d303c"
                }
                else
                {
                    UIManager.SetLabel(mLvlLab, StrDictionary.GetClientDictionaryString(2001059));
                }

                UIManager.SetSprite(mBgSp, "public_left_tab_select");
                lasSelectId = curSelectId;
            }
        }
        else if (lasSelectId > -1)
        {
            //还原等级文本内容
            if (starData.GetStarSoulLevel(GetID()) > 0)
            {
                // Undoes the highlight once, when selection moves to another row.
                UIManager.SetLabelColor(mLvlLab, "[FBFFFFFF]"); //"#fbffff"
            }
            else
            {
                UIManager.SetLabel(mLvlLab, StrDictionary.GetClientDictionaryString(2001051));
            }

            UIManager.SetSprite(mBgSp, "ach_bg_2");
            lasSelectId = -1;
        }
    }

    /// <summary>
    /// 设置使用中标记
    /// </summary>
    int cacheBattleID = -1;

    public void SetBattleStarSoul(int useId)
    {
        if (GetID() == useId)
        {
            // UpdateInfo also seeds cacheBattleID from SelectId. If this row was already drawn as
            // in use, a repeat call with the same id changes nothing.
            if (cacheBattleID != useId)
            {
                UIChecker.SetActive(mSelectGo, useId == mData.ID);
                cacheBattleID = useId;
            }
        }
        else if (cacheBattleID > 0)
        {
            // Here useId differs from this row's ID, so the in-use mark is hidden.
            UIChecker.SetActive(mSelectGo, useId == mData.ID);
            cacheBattleID = -1;
        }
    }

    public void UpdateInfo()
    {
        var data = mData;
        var me = this.transform;
        var starData = GameManager.gameManager.PlayerDataPool.StarSoulData;

        var lvl = starData.GetStarSoulLevel(data.ID);
        // A negative level means the unit has not been unlocked.
        var isLock = lvl < 0;
        var maxLvl = data.MaxLevel;

        UIManager.SetItemIcon(mItemIconSp, data.ItemIcon);
        UIManager.SetLabel(mNameLab, data.Name);
        UIManager.SetLabelColorByQuality(mNameLab, data.Quality);

        if (isLock)
        {
            UIManager.SetLabel(mLvlLab, StrDictionary.GetClientDictionaryString(2001051));
            UIChecker.SetActive(mStarGo, false);
        }
        else
        {
            UIChecker.SetActive(mStarGo, true);
            UIManager.SetLabel(mLvlLab, lvl.ToString());
        }

        UIChecker.SetActive(mUnlockGo, isLock);
        UIChecker.SetActive(mSelectGo, starData.SelectId == data.ID);

        //设置品质显示
        var starBoader = Utils.GetItemQualityContent(data.Quality);
        UIManager.SetSprite(mBoaderSp, starBoader);

        // Seeds the cache with the mark just drawn, keeping SetBattleStarSoul in step with it.
        cacheBattleID = starData.SelectId;

        UpdateRedPoint();
    }

    public void UpdateRedPoint()
    {
        StarSoulData starData = GameManager.gameManager.PlayerDataPool.StarSoulData;
        // The red point shows when the unit can either level up or unlock.
        UIChecker.SetActive(mReadPoint, starData.CanStarSoulUnitLevelUp(mData.ID) || starData.CanStarSoulUnLock(mData.ID));
    }

    System.Action<int> OnStarSoulSelect;
}

/*
 * Renders one row of the reward list: one item cell per track, each with a highlight effect, a
 * taken marker and a lock mask. OnInitData takes a day config and sets the title and both cells.
 * In normal rows the second cell comes from config 2000 plus that config's Days; in the daily row
 * both cells come from the current-day configs' Guding lists. Each cell's parent object is renamed
 * to its config id, and the state refresh and click handlers parse that name back to choose which
 * reward to request. The update methods rebuild a cell when its track index changed and otherwise
 * only refresh its state.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

internal class ShenWangZhanLingItem : ComponentBase
{
    private UISprite m_Bg;
    private UILabel m_Title;
    private UIItemCtrl m_WuShuangItem;
    private Transform m_WuShuangItemParent;
    private GameObject m_WuShuangEffect;
    private GameObject m_WuShuangGetIcon;
    private GameObject m_WuShuangMask;

    private UIItemCtrl m_ShenWangItem;
    private Transform m_ShenWangItemParent;
    private GameObject m_ShenWangEffect;
    private GameObject m_ShenWangGetIcon;
    private GameObject m_ShenWangMask;

    /// <summary>
    /// Obtained from Utils for ItemShowType.ShenWang and passed on to every ChangeItem call.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// True for the daily row. It switches the item source to the Guding lists, the state to the
    /// daily getters and the isTakeAdd flag of the claim request.
    /// </summary>
    private bool m_IsDaily = false;
    private int m_WuShuangIndex = 0;             //无双index
    private int m_ShenWangIndex = 0;             //神王index
    /// <summary>
    /// Config the row was built from; in the daily row InitWuShuangItem replaces it with config
    /// 1000 + current day.
    /// </summary>
    private Shark.FB_ZhanLingLibao m_wushuangConfig = null;

    private ShenWangZhanLingData ShenWangZhanLingData => GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData;
    /// <summary>
    /// m_BitNum is read before the cells are set up; OnEnable is called directly here and OnDisable
    /// from OnDestroy.
    /// </summary>
    public override void Awake()
    {
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowType.ShenWang);
        this.InitInspector();
        this.OnEnable();
    }

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// Binds by fixed list position; each cell's parent transform is kept so that its name can
    /// carry the config id.
    /// </summary>
    private void InitInspector()
    {
        AttributeList itemAttr = this.transform.GetComponent<AttributeList>();
        List<GameObject> obj = itemAttr.m_lstGameObj;
        this.m_Bg = obj[0].GetComponent<UISprite>();
        this.m_WuShuangItem = this.CheckAndAddComp<UIItemCtrl>(obj[1]);
        this.m_ShenWangItem = this.CheckAndAddComp<UIItemCtrl>(obj[2]);
        this.m_WuShuangItemParent = obj[1].transform.parent;
        this.m_ShenWangItemParent = obj[2].transform.parent;
        this.m_WuShuangEffect = obj[3];
        this.m_ShenWangEffect = obj[4];
        this.m_WuShuangGetIcon = obj[5];
        this.m_ShenWangGetIcon = obj[6];
        this.m_WuShuangMask = obj[7];
        this.m_ShenWangMask = obj[8];
        this.m_Title = itemAttr.m_lstLabel[0];
    }

    /// <summary>
    /// A null config leaves the row untouched. InitShenWangItem reads Days from the config stored
    /// here in normal rows, so the store must come first.
    /// </summary>
    public void OnInitData(Shark.FB_ZhanLingLibao config, bool isLastDay = false, bool isDailyAward = false)
    {
        if (config == null)
        {
            return;
        }
        this.m_wushuangConfig = config;
        this.m_IsDaily = isDailyAward;
        this.InitTitle(isLastDay);
        this.InitWuShuangItem();
        this.InitShenWangItem();
    }

    private void InitTitle(bool isLastDay)
    {
        if (this.m_wushuangConfig == null)
        {
            return;
        }
        // The last-day row keeps its background sprite; only normal and daily rows set one, and
        // the daily row also stops drag scrolling.
        if (isLastDay)
        {
            UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString("#{16000004}", this.m_wushuangConfig.Days));
        }
        else
        {
            if (this.m_IsDaily)
            {
                UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString("#{16000005}"));
                UIManager.SetSprite(this.m_Bg, UIAtlasFiles.ShenWangZhanLing, 375);
                this.HideDragScrollView();
            }
            else
            {
                UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString("#{16000004}", this.m_wushuangConfig.Days));
                UIManager.SetSprite(this.m_Bg, UIAtlasFiles.ShenWangZhanLing, 376);
            }
        }
    }

    public void HideDragScrollView()
    {
        UIDragScrollView scrollView = this.GetComponentInChildren<UIDragScrollView>();
        if (scrollView != null)
        {
            scrollView.enabled = false;
        }
    }

    /// <summary>
    /// Normal rows read the stored config's item lists at the track index. The daily row looks up
    /// config 1000 + GetWuShuangCurDays and reads its Guding lists, so day 3 uses 1003.
    /// </summary>
    private void InitWuShuangItem()
    {
        int itemId = -1;
        int ItemNum = -1;
        this.m_WuShuangIndex = this.ShenWangZhanLingData.WuShuangIndex;
        if (this.m_IsDaily)
        {
            this.m_wushuangConfig = FB_ZhanLingLibaoProvider.Instance.GetDataById(1000 + this.ShenWangZhanLingData.GetWuShuangCurDays());
            if (this.m_wushuangConfig == null)
            {
                return;
            }
            itemId = this.m_wushuangConfig.GetItemIDGudingList(this.m_WuShuangIndex);
            ItemNum = this.m_wushuangConfig.GetItemNumGudingList(this.m_WuShuangIndex);
        }
        else
        {
            if (this.m_wushuangConfig == null)
            {
                return;
            }
            itemId = this.m_wushuangConfig.GetItemIDList(this.m_WuShuangIndex);
            ItemNum = this.m_wushuangConfig.GetItemNumList(this.m_WuShuangIndex);

        }
        // An id of 0 or below hides the cell and skips naming and state, so the parent keeps its
        // previous name.
        if (itemId <= 0)
        {
            this.m_WuShuangItem.gameObject.SetActive(false);
            return;
        }
        Games.Item.CItem zhanlingItem = new Games.Item.CItem();
        zhanlingItem.ItemId = itemId;
        zhanlingItem.ItemCount = ItemNum;
        this.m_WuShuangItem.ChangeItem(zhanlingItem, this.m_BitNum);
        // Config id kept in the parent's name and read back by UpdateWSZhanLingState and
        // OnWuShuangItemClick.
        this.m_WuShuangItemParent.name = m_wushuangConfig.ID.ToString();
        this.UpdateWSZhanLingState();
    }

    private void UpdateWSZhanLingState()
    {
        // The mask covers the cell while the track is locked; the listener is cleared first so an
        // earlier claim handler does not remain.
        bool isUnlock = this.ShenWangZhanLingData.IsUnLockWuShuangZhanLing();
        this.m_WuShuangMask.SetActive(!isUnlock);
        this.m_WuShuangItem.ClearListenerClick();
        int state = 0;
        if (this.m_IsDaily)
        {
            state = this.ShenWangZhanLingData.GetWuShuangDailyState();
        }
        else
        {
            int configId = 0;
            if (int.TryParse(this.m_WuShuangItemParent.name, out configId))
            {
                state = this.ShenWangZhanLingData.GetAwardStateByConfigId(configId);
            }
        }
        // State 1 makes the cell claimable with an effect, 2 shows the taken icon, and 0 or an
        // unparsable name leaves it plain.
        if (state == 1)
        {
            this.m_WuShuangEffect.SetActive(true);
            this.m_WuShuangItem.SetButtonClick(this.OnWuShuangItemClick);
        }
        else
        {
            this.m_WuShuangEffect.SetActive(false);
            this.m_WuShuangItem.ClearListenerClick();
            this.m_WuShuangItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        this.m_WuShuangGetIcon.SetActive(state == 2);
    }

    public void WuShuangDailyUpdate()
    {
        this.InitWuShuangItem();
    }

    /// <summary>
    /// A changed track index means different rewards to show, so the cell is rebuilt; otherwise
    /// only its state is refreshed.
    /// </summary>
    public void WuShuangAwardUpdate()
    {
        if (this.m_WuShuangIndex != this.ShenWangZhanLingData.WuShuangIndex)
        {
            this.InitWuShuangItem();
            return;
        }
        this.UpdateWSZhanLingState();
    }

    private void InitShenWangItem()
    {
        int configId = -1;
        int itemId = -1;
        int ItemNum = -1;
        this.m_ShenWangIndex = this.ShenWangZhanLingData.ShenWangIndex;
        if (this.m_IsDaily)
        {
            // The daily row uses the current day of the second track, so day 2 gives 2002.
            configId = 2000 + this.ShenWangZhanLingData.GetShenWangCurDays();
            Shark.FB_ZhanLingLibao dailyShenwangConfig = FB_ZhanLingLibaoProvider.Instance.GetDataById(configId);
            if (dailyShenwangConfig == null)
            {
                return;
            }
            itemId = dailyShenwangConfig.GetItemIDGudingList(this.m_ShenWangIndex);
            ItemNum = dailyShenwangConfig.GetItemNumGudingList(this.m_ShenWangIndex);

        }
        else
        {
            // Normal rows pair the stored config with the same day's id in the 2000 range, so Days
            // 4 gives 2004.
            configId = 2000 + this.m_wushuangConfig.Days;
            Shark.FB_ZhanLingLibao shenwangConfig = FB_ZhanLingLibaoProvider.Instance.GetDataById(configId);
            if (shenwangConfig == null)
            {
                return;
            }
            itemId = shenwangConfig.GetItemIDList(this.m_ShenWangIndex);
            ItemNum = shenwangConfig.GetItemNumList(this.m_ShenWangIndex);
        }
        if (itemId <= 0)
        {
            this.m_ShenWangItem.gameObject.SetActive(false);
            return;
        }
        Games.Item.CItem zhanlingItem = new Games.Item.CItem();
        zhanlingItem.ItemId = itemId;
        zhanlingItem.ItemCount = ItemNum;
        this.m_ShenWangItem.ChangeItem(zhanlingItem, this.m_BitNum);
        this.m_ShenWangItemParent.name = configId.ToString();
        this.UpdateSWZhanLingState();
    }

    public void UpdateSWZhanLingState()
    {
        bool isUnlock = this.ShenWangZhanLingData.IsUnLockShenWangZhanLing();
        this.m_ShenWangMask.SetActive(!isUnlock);
        this.m_ShenWangItem.ClearListenerClick();
        int state = 0;
        if (this.m_IsDaily)
        {
            state = this.ShenWangZhanLingData.GetShenWangDailyState();
        }
        else
        {
            int configId = 0;
            if (int.TryParse(this.m_ShenWangItemParent.name, out configId))
            {
                state = this.ShenWangZhanLingData.GetAwardStateByConfigId(configId);
            }
        }
        // Same state rule as the first cell: 1 is claimable, 2 is taken.
        if (state == 1)
        {
            this.m_ShenWangEffect.SetActive(true);
            this.m_ShenWangItem.SetButtonClick(this.OnShenWangItemClick);
        }
        else
        {
            this.m_ShenWangEffect.SetActive(false);
            this.m_ShenWangItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        this.m_ShenWangGetIcon.SetActive(state == 2);
    }

    public void ShenWangDailyUpdate()
    {
        this.InitShenWangItem();
    }

    public void ShenWangAwardUpdate()
    {
        if (this.m_ShenWangIndex != this.ShenWangZhanLingData.ShenWangIndex)
        {
            this.InitShenWangItem();
            return;
        }
        this.UpdateSWZhanLingState();
    }

    private void OnWuShuangItemClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int configId = 0;
        if (int.TryParse(this.m_WuShuangItemParent.name, out configId))
        {
            this.SendZhanLingLiBaoMsg(configId);
        }
    }

    private void OnShenWangItemClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int configId = 0;
        if (int.TryParse(this.m_ShenWangItemParent.name, out configId))
        {
            this.SendZhanLingLiBaoMsg(configId);
        }
    }

    /// <summary>
    /// isTakeAdd tells the request whether this is the daily reward, matching the flag the row was
    /// built with.
    /// </summary>
    private void SendZhanLingLiBaoMsg(int configId)
    {
        var msg = new Shark.CG_ZhanLingLibao_Ask();
        msg.IdData = configId;
        msg.isTakeAdd = this.m_IsDaily;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
}

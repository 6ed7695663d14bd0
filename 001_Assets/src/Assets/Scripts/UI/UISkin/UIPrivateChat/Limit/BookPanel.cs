/*
 * Shows the craft charm for the player's MenPai, with skill name, description and icon, the craft
 * item for the current TattoolLvl, and current against required vitality. The make button sends a
 * craft request only when vitality covers the cost and shows tip 2505 otherwise.
 * Event_UpdateGodWordCharm refreshes the vitality labels and plays a sound.
 */
using UnityEngine;
using ProtoTable;
using Shark;
using GameLogic;
using Games.Item;

public class BookPanel : ComponentBase
{
    public UIItemCtrl m_ItemCtrl;
    public GameObject m_Content;
    public UILabel m_Label;
    public UILabel m_SkillName;
    public UILabel m_SkillDesc;
    public UISprite m_SkillIcon;
    public UILabel m_ItemName;
    public UILabel m_ItemDesc;
    public UILabel m_CurrentVitality;
    public UILabel m_NeedVitality;

    /// <summary>
    /// Table row keyed by the player's MenPai; when it is null the labels keep their defaults and
    /// NeedVitality returns -1.
    /// </summary>
    private FB_GodWordCharm m_GodWordCharm;
    public override void Awake()
    {
        // Registers the refresh event and then runs the initial fill, so the panel is populated on
        // creation.
        OnEnable();
        Start();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGodWordCharm, UpdateGodWordCharm);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGodWordCharm, UpdateGodWordCharm);
    }
    private void Start()
    {
        InitBookPanel();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public void MakeBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_Vitality() >= NeedVitality())
        {
            // The request carries no fields; the only check before sending is the vitality
            // comparison above.
            CG_MakeGodWordCharm msg = new CG_MakeGodWordCharm();
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            MessageTipManager.ShowTips(2505);
        }
    }

    void InitBookPanel()
    {
        m_GodWordCharm = FB_GodWordCharmProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai);
        // TattoolLvl 3 gives index 2 into CraftItemList; an index of -1 or one past the list's
        // length skips the item section.
        var lvl = GameManager.gameManager.PlayerDataPool.TattoolLvl - 1;
        // 因为增加了一次play数量增加值的下发，所以此处相应需要-1
        if (m_GodWordCharm == null)
        {
            return;
        }
        m_SkillName.text = m_GodWordCharm.Name;
        m_SkillDesc.text = StrDictionary.GetClientDictionaryString(m_GodWordCharm.StrDictionryID);
        m_SkillIcon.spriteName = m_GodWordCharm.Icon;
        if (lvl >= 0 && lvl < m_GodWordCharm.CraftItemListLength)
        {
            FB_CommonItem commonItem =
                FB_CommonItemProvider.Instance.GetDataById(m_GodWordCharm.GetCraftItemList(lvl));
            if (commonItem != null)
            {
                m_ItemName.text = commonItem.Name;
                m_ItemDesc.text = commonItem.Tips;
                // The item is built with only its id, which is what the item control is given to
                // show.
                CItem item = new CItem()
                {
                    ItemId = commonItem.Id,
                };
                m_ItemCtrl.ChangeItem(item);
            }
        }

        m_CurrentVitality.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_Vitality().ToString();
        m_NeedVitality.text = NeedVitality().ToString();
        m_CurrentVitality.color = Color.black;
        // Need turns red when the player is short; current is always drawn black.
        if (NeedVitality() > GameManager.gameManager.PlayerDataPool.Money.GetMoney_Vitality())
        {
            m_NeedVitality.color = Color.red;
        }
    }

    void UpdateGodWordCharm()
    {
        // After a craft only the vitality labels refresh; the skill and item parts set in
        // InitBookPanel stay as they are.
        GameManager.gameManager.SoundManager.PlaySoundEffect(21022, 1.0f);
        m_CurrentVitality.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_Vitality().ToString();
        m_CurrentVitality.color = Color.black;
        if (NeedVitality() > GameManager.gameManager.PlayerDataPool.Money.GetMoney_Vitality())
        {
            m_NeedVitality.color = Color.red;
        }
    }

    /// <summary>
    /// Cost is CraftReq from the charm row, or -1 when no row was found.
    /// </summary>
    private int NeedVitality()
    {
        if (m_GodWordCharm == null)
        {
            return -1;
        }

        return m_GodWordCharm.CraftReq;
    }
}

/*
 * One selectable card in the gold copy pick round. It shows an award item icon with a
 * name-and-count label, and flips between front and back faces using paired horizontal-scale
 * tweens. The parent CoinSceneSelect calls InitItem to bind the award and itself, FrontTurnBack to
 * hide the face, and BackTurnFront to reveal unpicked cards. Clicking the back runs OnSelectCard,
 * which sends the chosen item id, marks the card as picked and starts the parent's
 * reveal-and-close sequence.
 */
using UnityEngine;
using DataTable;
using System.Text;
using Shark;
using Games.Item;

public class CoinSceneSelectCard : ComponentBase
{
    UILabel m_Label;
    /// <summary>
    /// Public so the parent can attach an effect to the icon.
    /// </summary>
    public UIItemCtrl m_SquarItem;
    public GameObject m_Back;
    public GameObject m_Front;
    GameObject m_ItemRoot;
    UITexture m_FrontTexture;
    /// <summary>
    /// Position tween the parent drives to shuffle cards; its from value tracks where the card
    /// currently sits.
    /// </summary>
    public TweenPosition m_Self;
    public Animator m_Anim;
    public TweenAlpha m_ScaleAlpha;
    public TweenPosition m_ScalePos;
    public TweenScale m_FrontScale;
    public TweenScale m_BackScale;
    public UITexture m_FrontAlpha;
    public UITexture m_BackAlpha;
    private int m_BitNum;
    /// <summary>
    /// Award item id sent with CG_ChooseGoldMoney when this card is picked.
    /// </summary>
    public int m_itemId;
    public GameObject itemRoot01;
    CoinSceneSelect m_Panel;
    /// <summary>
    /// Read by the parent's Update to set bHasSelectOne, and by DelayShowOther to skip this card.
    /// </summary>
    public bool IsSelect = false;
    public bool bCanClick = true;
    

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Uses ItemShowType30, unlike the entry panel, which uses ItemShowType27.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)(ItemShowTypeEnum.ItemShowType30));
        AttributeList attrList = GetAttrList();
        m_Label = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_SquarItem = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1]);
        m_Back = attrList.m_lstGameObj[2];
        m_Front = attrList.m_lstGameObj[3];
        m_ItemRoot = attrList.m_lstGameObj[4];
        m_Self = attrList.m_lstGameObj[5].GetComponent<TweenPosition>();
        m_Anim = m_Self.GetComponent<Animator>();
        // The entry alpha tween and entry position tween both live on the child named Scale under
        // the m_Self object.
        m_ScaleAlpha = m_Self.gameObject.transform.Find("Scale").GetComponent<TweenAlpha>();
        m_ScalePos= m_Self.gameObject.transform.Find("Scale").GetComponent<TweenPosition>();
        m_FrontScale = m_Front.GetComponent<TweenScale>();
        m_BackScale = m_Back.GetComponent<TweenScale>();
        m_FrontAlpha = m_Front.GetComponent<UITexture>();
        m_BackAlpha = m_Back.GetComponent<UITexture>();
        m_FrontTexture = m_Front.GetComponent<UITexture>();
        // Only the back face takes clicks, so a card can be picked only while it shows its back.
        m_Back.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSelectCard));
    }

    /// <summary>
    /// Reveal: the back shrinks to zero width over 0.3 s, then after a 0.3 s delay the front grows
    /// back from zero width. The back is deactivated when its shrink finishes.
    /// </summary>
    public void BackTurnFront()
    {
        m_Back.SetActive(true);
        m_FrontScale.from = new Vector3(0, 1, 1);
        m_FrontScale.duration = 0.3f;
        m_FrontScale.delay = 0.3f;
        m_FrontScale.to = new Vector3(1, 1, 1);
        m_FrontScale.ResetToBeginning();
        m_FrontScale.PlayForward();
        m_Front.SetActive(true);
        m_BackScale.from = new Vector3(1, 1, 1);
        m_BackScale.duration = 0.3f;
        m_BackScale.delay = 0f;
        m_BackScale.to = new Vector3(0, 1, 1);
        m_BackScale.ResetToBeginning();
        m_BackScale.PlayForward();
        m_BackScale.onFinished.Clear();
        m_BackScale.SetOnFinished(SetBackScaleFalse);

    }

    /// <summary>
    /// Reverse flip: the front shrinks at once and the back grows after 0.3 s. Clearing both
    /// onFinished lists removes any SetBackScaleFalse left by an earlier reveal, which would
    /// otherwise hide the back.
    /// </summary>
    public void FrontTurnBack()
    {
        m_FrontScale.from = new Vector3(1, 1, 1);
        m_FrontScale.duration = 0.3f;
        m_FrontScale.delay = 0f;
        m_FrontScale.to = new Vector3(0, 1, 1);
        m_FrontScale.ResetToBeginning();
        m_FrontScale.PlayForward();
        m_FrontScale.onFinished.Clear();
        m_BackScale.onFinished.Clear();
        m_BackScale.from = new Vector3(0, 1, 1);
        m_BackScale.duration = 0.3f;
        m_BackScale.delay = 0.3f;
        m_BackScale.to = new Vector3(1, 1, 1);
        m_BackScale.ResetToBeginning();
        m_BackScale.PlayForward();
        m_Back.SetActive(true);
    }

    void SetBackScaleFalse()
    {
       
        m_Back.SetActive(false);
       
    }
    void SetFrontScaleFalse()
    {
        m_Front.SetActive(false);
    }
    /// <summary>
    /// The panel reference and item id are stored before the table lookup, so the card can still be
    /// picked when no common item row exists. In that case the label keeps its earlier text.
    /// </summary>
    public void InitItem(FB_GoldCopyAward vData, CItem item,CoinSceneSelect parent)
    {
        if (itemRoot01==null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_Panel = parent;
        m_itemId = item.ItemId;
        m_SquarItem.ChangeItem(item, m_BitNum);
        m_SquarItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        FB_CommonItem ItemData = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
        if (ItemData == null)
        {
            return;
        }

        // The label reads item name, an asterisk and the award count; for example, a row named
        // Gold with ItemNum 500 gives Gold*500.
        StringBuilder str = MyStrBuilder.Get();
        str.Append(ItemData.Name);
        str.Append("*");
        str.Append(vData.ItemNum);
        string tmpStr = str.ToString();
        MyStrBuilder.Recycle(str);
        m_Label.text = tmpStr;
    }

    public void OnSelectCard()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioConst.UIPress);
        // Ignored while clicks are locked, or once the parent reports that a card has been picked.
        if (bCanClick && !m_Panel.bHasSelectOne)
        {
            m_Back.SetActive(true);
            m_FrontScale.from = new Vector3(1, 1, 1);
            m_FrontScale.duration = 0.3f;
            m_FrontScale.delay = 0.3f;
            m_FrontScale.to = new Vector3(0, 1, 1);
            // The front is reset to full scale and shown; the scale tweens are configured here but
            // not played.
            m_Front.transform.localScale = new Vector3(1, 1, 1);
            m_Front.SetActive(true);

            m_BackScale.from = new Vector3(0, 1, 1);
            m_BackScale.duration = 0.3f;
            m_BackScale.delay = 0f;
            m_BackScale.to = new Vector3(1, 1, 1);
            m_Anim.enabled = true;
            // Loads the picked-card texture into the front face, and ChangeTexture resizes it
            // pixel-perfect once loaded.
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/CoinScene/CoinCopy_IsSelectCard", m_FrontTexture, ChangeTexture));
            CG_ChooseGoldMoney ChooseCard = new CG_ChooseGoldMoney();
            ChooseCard.ChooseType = m_itemId;
            NetworkSystem.Instance.SendMessage(ChooseCard);
            // Marking the card picked and locking it makes a second click do nothing here.
            IsSelect = true;
            bCanClick = false;
            AddAndProcessCoroutine(m_Panel.DelayShowOther());
        }
    }

    void ChangeTexture()
    {
        m_FrontTexture.MakePixelPerfect();
    }
}

/*
 * Controls one flippable reward card, used either by the timed select panel or by
 * XingYuMopUpUILogic, as set by the InitItem overload called. Clicking the back, or an automatic
 * pick, locks the card and the parent, loads the selected front texture and asks the server for
 * the reward. After that, UpdatePanel shows reward slot 0 on this card and has the parent deal out
 * and flip the others. BackTurnFront plays the flip by shrinking the back's width and then growing
 * the front's. SetItemShow reads the player's item and number lists at the same index, so both
 * must cover every slot.
 */
using System.Text;
using Combat.Helper;
using DataTable;
using Games.Item;
using Shark;
using Shark.Asset;
using UnityEngine;

public class XingYuSceneSelectCard : ComponentBase
{
	/// <summary>
	/// The attribute list slots must match the prefab order, and a child named "Scale" must hold a
	/// TweenAlpha. Clicking the back calls OnSelectCard.
	/// </summary>
	public override void Awake()
	{
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(12000);
		AttributeList attrList = base.GetAttrList();
		this.m_Label = attrList.m_lstGameObj[0].GetComponent<UILabel>();
		this.m_SquarItem = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true, null);
		this.m_Back = attrList.m_lstGameObj[2];
		this.m_Front = attrList.m_lstGameObj[3];
		this.m_ItemRoot = attrList.m_lstGameObj[4];
		this.m_Anim = base.gameObject.GetComponent<Animator>();
		this.m_ScaleAlpha = base.gameObject.transform.Find("Scale").GetComponent<TweenAlpha>();
		this.m_FrontScale = this.m_Front.GetComponent<TweenScale>();
		this.m_BackScale = this.m_Back.GetComponent<TweenScale>();
		this.m_FrontTexture = this.m_Front.GetComponent<UITexture>();
		this.m_Back.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnSelectCard)));
	}

	/// <summary>
	/// Timing: the back narrows to zero width over 0.3 s, while the front waits 0.3 s and then
	/// widens, which reads as a flip. When the back tween finishes, SetBackScaleFalse hides the
	/// back.
	/// </summary>
	public void BackTurnFront()
	{
		this.m_Back.SetActive(true);
		this.m_FrontScale.from = new Vector3(0f, 1f, 1f);
		this.m_FrontScale.duration = 0.3f;
		this.m_FrontScale.delay = 0.3f;
		this.m_FrontScale.to = new Vector3(1f, 1f, 1f);
		this.m_FrontScale.ResetToBeginning();
		this.m_FrontScale.PlayForward();
		this.m_Front.SetActive(true);
		this.m_BackScale.from = new Vector3(1f, 1f, 1f);
		this.m_BackScale.duration = 0.3f;
		this.m_BackScale.delay = 0f;
		this.m_BackScale.to = new Vector3(0f, 1f, 1f);
		this.m_BackScale.ResetToBeginning();
		this.m_BackScale.PlayForward();
		// Clearing the handlers first keeps only SetBackScaleFalse on the back tween, even after
		// several flips.
		this.m_BackScale.onFinished.Clear();
		this.m_BackScale.SetOnFinished(new EventDelegate.Callback(this.SetBackScaleFalse));
	}

	private void SetBackScaleFalse()
	{
		this.m_Back.SetActive(false);
	}

	/// <summary>
	/// The two overloads differ only in which parent they store, and m_isInCopyScene records which
	/// one later calls use.
	/// </summary>
	public void InitItem(XingYuSceneSelect parent, int index)
	{
		this.m_isInCopyScene = true;
		this.m_Panel = parent;
		this.m_index = index;
	}

	public void InitItem(XingYuMopUpUILogic parent, int index)
	{
		this.m_isInCopyScene = false;
		this.m_Panel_SaoDang = parent;
		this.m_index = index;
	}

	/// <summary>
	/// The sound plays even when the click is then rejected.
	/// </summary>
	public void OnSelectCard()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (!this.bCanClick)
		{
			return;
		}
		// A pick is refused if the parent already has one, so only one card per panel can be
		// chosen.
		if (this.m_isInCopyScene)
		{
			if (this.m_Panel.bHasSelectOne)
			{
				return;
			}
		}
		else if (this.m_Panel_SaoDang.bHasSelectOne)
		{
			return;
		}
		// Both the card and the parent are locked before any request is sent, so a second click or
		// the auto-pick cannot send it again.
		this.bCanClick = false;
		if (this.m_isInCopyScene)
		{
			this.m_Panel.bHasSelectOne = true;
		}
		else
		{
			this.m_Panel_SaoDang.bHasSelectOne = true;
		}
		this.IsSelect = true;
		this.m_Back.SetActive(true);
		// This sets the tween endpoints and resets the front to full scale, but does not play
		// either tween.
		this.m_FrontScale.from = new Vector3(1f, 1f, 1f);
		this.m_FrontScale.duration = 0.3f;
		this.m_FrontScale.delay = 0.3f;
		this.m_FrontScale.to = new Vector3(0f, 1f, 1f);
		this.m_Front.transform.localScale = new Vector3(1f, 1f, 1f);
		this.m_BackScale.from = new Vector3(0f, 1f, 1f);
		this.m_BackScale.duration = 0.3f;
		this.m_BackScale.delay = 0f;
		this.m_BackScale.to = new Vector3(1f, 1f, 1f);
		// When loading finishes, ChangeTexture resizes the front to the new texture's pixel size.
		GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/XingYuScene/XingYuCopy_IsSelectCard", this.m_FrontTexture, new TexutrueLoadTask.OnTexutrueLoad(this.ChangeTexture)));
		// The request uses the player's current reward id with RewardType 4.
		CG_XingYuReward_Ask cg_XingYuReward_Ask = new CG_XingYuReward_Ask();
		cg_XingYuReward_Ask.Id = GameManager.gameManager.PlayerDataPool.XingYuAskRewardID;
		cg_XingYuReward_Ask.RewardType = 4;
		NetworkSystem.Instance.SendMessage(cg_XingYuReward_Ask);
	}

	/// <summary>
	/// Slot 0 of the player's item lists is shown on this card. The parent then numbers the others
	/// from 1 and starts its own delayed flip. The Animator is enabled only in the copy-scene case.
	/// </summary>
	public void UpdatePanel()
	{
		this.SetItemShow(0);
		if (this.m_isInCopyScene)
		{
			this.m_Panel.SetItemsShow(this.m_index);
			this.m_Anim.enabled = true;
			base.AddAndProcessCoroutine(this.m_Panel.DelayShowOther());
			return;
		}
		this.m_Panel_SaoDang.SetItemsShow(this.m_index);
		base.AddAndProcessCoroutine(this.m_Panel_SaoDang.DelayShowOther());
	}

	/// <summary>
	/// id indexes both XingYuFanPaiItemIDList and XingYuFanPaiItemNumList. The label reads as name,
	/// "*", count, for example "Name*5", and is left unchanged if the item row is missing.
	/// </summary>
	public void SetItemShow(int id)
	{
		CItem citem = new CItem();
		citem.ItemId = GameManager.gameManager.PlayerDataPool.XingYuFanPaiItemIDList[id];
		this.m_SquarItem.ChangeItem(citem, this.m_BitNum);
		this.m_SquarItem.SetBtnOnClickNoneBtnAndNoneGetPath();
		FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(citem.ItemId);
		if (dataById != null)
		{
			// The pooled builder is recycled after ToString, so it is not used again after this
			// point.
			StringBuilder stringBuilder = MyStrBuilder.Get();
			stringBuilder.Append(dataById.Name);
			stringBuilder.Append("*");
			stringBuilder.Append(GameManager.gameManager.PlayerDataPool.XingYuFanPaiItemNumList[id]);
			string str = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			this.m_Label.text = str;
		}
	}

	private void ChangeTexture()
	{
		this.m_FrontTexture.MakePixelPerfect();
	}

	/// <summary>
	/// The select panel turns this off and then on again during setup, and OnSelectCard turns it
	/// off for good once the card is picked.
	/// </summary>
	public bool bCanClick = true;

	private string AWARDEffect = "XingYuAwardEffect";

	private UILabel m_Label;

	public UIItemCtrl m_SquarItem;

	public GameObject m_Back;

	public GameObject m_Front;

	private GameObject m_ItemRoot;

	private UITexture m_FrontTexture;

	public Animator m_Anim;

	public TweenAlpha m_ScaleAlpha;

	public TweenScale m_FrontScale;

	public TweenScale m_BackScale;

	private int m_BitNum;

	private XingYuSceneSelect m_Panel;

	private XingYuMopUpUILogic m_Panel_SaoDang;

	/// <summary>
	/// This is the card's position in the parent's list. SetItemsShow compares it to skip the
	/// chosen card.
	/// </summary>
	public int m_index = -1;

	private bool m_isInCopyScene = true;

	/// <summary>
	/// Set only on the chosen card. The panel uses it to find the card to refresh and to skip it
	/// when flipping the others.
	/// </summary>
	public bool IsSelect;
}

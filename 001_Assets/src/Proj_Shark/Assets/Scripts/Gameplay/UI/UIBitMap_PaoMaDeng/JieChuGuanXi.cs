/*
 * Runs a two-option panel for ending the marriage. Two checkmark objects act as radio buttons, and
 * nType records the choice, starting at 1. The confirm button, when a partner exists, either sends
 * a plain divorce request for option 1, or for option 2 opens a confirmation box whose OK sends a
 * forced divorce request. Without a partner, either option only shows tip 34519.
 */
using Shark;
using UnityEngine;

public class JieChuGuanXi : ComponentBase
{
	public override void Awake()
	{
		AttributeList component = this.transform.GetComponent<AttributeList>();
		// The bindings follow the prefab list order: objects 0 to 2 are the text labels, 3 and 4
		// are the checkmarks, and buttons 0 to 3 are close, option 1, option 2 and confirm.
		this.m_Label_1 = component.m_lstGameObj[0].GetComponent<UILabel>();
		this.m_Label_2 = component.m_lstGameObj[1].GetComponent<UILabel>();
		this.m_Label_3 = component.m_lstGameObj[2].GetComponent<UILabel>();
		this.m_True_1 = component.m_lstGameObj[3];
		this.m_True_2 = component.m_lstGameObj[4];
		component.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickClose)));
		component.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClick_True_1)));
		component.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickTrue_2)));
		component.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBtn)));
		this.Start();
	}

	public void Start()
	{
		this.InitPanel();
	}

	private void InitPanel()
	{
		this.InitLabelInfo();
	}

	private void InitLabelInfo()
	{
		this.m_Label_1.text = StrDictionary.GetClientDictionaryString(34550, new object[0]);
		// The number 100 is inserted into the second line of text; the confirmation box for option
		// 2 uses the same value.
		this.m_Label_2.text = StrDictionary.GetClientDictionaryString(34551, new object[] { 100 });
		this.m_Label_3.text = StrDictionary.GetClientDictionaryString(34552, new object[0]);
	}

	public void OnClickClose()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		UIManager.CloseUI(UIInfo.JieChuGuanXi, true, false, null, new object[0]);
	}

	public void OnClickBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		// Option 1 sends a request with no fields at all; the partner check is the only
		// client-side condition.
		if (this.nType == 1)
		{
			if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0L)
			{
				MessageTipManager.ShowTips(34519, new object[0]);
				return;
			}
			CG_RequestDivorce_Ask cg_RequestDivorce_Ask = new CG_RequestDivorce_Ask();
			NetworkSystem.Instance.SendMessage(cg_RequestDivorce_Ask);
		}
		else if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0L)
		{
			// Cancel is wired to an empty handler, so declining only closes the box.
			MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(34524, new object[] { 100 }), null, new MessageBoxLogic.OnOKClickParam(this.OK), new MessageBoxLogic.OnCancelClickParam(this.Cancel), null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(2030359, new object[0]), StrDictionary.GetClientDictionaryString(2030358, new object[0]), null, null, null, -1);
		}
		else
		{
			MessageTipManager.ShowTips(34519, new object[0]);
		}
	}

	private void Cancel(object param)
	{
	}

	private void OK(object param)
	{
		CG_ForceDivorce_Ask cg_ForceDivorce_Ask = new CG_ForceDivorce_Ask();
		NetworkSystem.Instance.SendMessage(cg_ForceDivorce_Ask);
	}

	public void OnClick_True_1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		// Clicking the option that is already selected returns early, after the click sound has
		// already played.
		if (this.nType == 1)
		{
			return;
		}
		// Turning one checkmark on and the other off keeps exactly one option visible once the
		// player has chosen.
		if (!this.m_True_1.activeSelf)
		{
			this.m_True_1.SetActive(true);
		}
		if (this.m_True_2.activeSelf)
		{
			this.m_True_2.SetActive(false);
		}
		this.nType = 1;
	}

	public void OnClickTrue_2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		if (this.nType == 2)
		{
			return;
		}
		if (this.m_True_1.activeSelf)
		{
			this.m_True_1.SetActive(false);
		}
		if (!this.m_True_2.activeSelf)
		{
			this.m_True_2.SetActive(true);
		}
		this.nType = 2;
	}

	public UILabel m_Label_1;

	public UILabel m_Label_2;

	public UILabel m_Label_3;

	public GameObject m_True_1;

	public GameObject m_True_2;

	/// <summary>
	/// Defaults to option 1, so the confirm button acts on option 1 until OnClickTrue_2 is clicked.
	/// </summary>
	private int nType = 1;
}

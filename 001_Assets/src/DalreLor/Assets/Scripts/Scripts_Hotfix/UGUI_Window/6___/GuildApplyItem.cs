/// <summary>
/// When the row's button is clicked, it marks the row selected, sends a player info request for the
/// guid held in the object's name, stores the select icon's bottom-center point in UIRoot space as
/// ChatUrlPosition, and fires an event with its own GameObject. long.Parse throws if the name is
/// not numeric.
/// </summary>
public class GuildApplyItem : ComponentBase {
	public override void Awake(){
		InitInspector();
	}
	private void InitInspector()
	{
		UnityEngine.Transform tf = this.transform;
		AttributeList attr = tf.GetComponent<AttributeList>();
		attr.m_lstUIButton[0].onClick.Add(new EventDelegate(GuildApplyItemBtnOnClick)); //0
	}

	public void GuildApplyItemBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		this.gameObject.transform.Find("SelectIcon").gameObject.SetActive(true);
		long guid = long.Parse(this.gameObject.name);
		Shark.CG_CheckOtherPlayerInfo checkOtherPlayerInfo = new Shark.CG_CheckOtherPlayerInfo();
		checkOtherPlayerInfo.Guid = guid;
		Shark.NetworkSystem.Instance.SendMessage(checkOtherPlayerInfo);

		UnityEngine.Vector3 pos = transform.Find("SelectIcon").transform.position;
		UnityEngine.Vector3 scrPos = UIRoot.list[0].transform.InverseTransformPoint(pos);
		scrPos.y -= transform.Find("SelectIcon").GetComponent<UISprite>().height / 2;
		GameManager.gameManager.PlayerDataPool.ChatUrlPosition = scrPos;
		CEventManager.Instance.FireEvent(EEventType.Event_GuildMemberItemClickedGameobject, this.gameObject);
	}
}

/*
 * Two static helpers turn an ornament id into a sprite name on a UISprite; each does at most one
 * table lookup and returns at once when handed a null sprite.
 */
using Shark;

/// <summary>
/// 把配饰显示到界面上：头像框挂件、聊天气泡底图。配饰表 FB_PeiShiCompoundBase 没有图名一列，图集里的图按配饰 ID 命名；
/// 没有配饰（ID 不大于 0 或表里没有）时头像框挂件不显示，聊天气泡用自己/别人的默认底图。
/// </summary>
public static class PeiShiDatacs
{
	private const string HeadSpritePrefix = "peishi_head_";
	private const string ChatSpritePrefix = "peishi_chat_";
	private const string DefaultChatSelf = "chat_bg_self";
	private const string DefaultChatOther = "chat_bg_other";

	public static void SetPeiShi_Head(UISprite vSprite, int nPeiShiId)
	{
		if (vSprite == null)
		{
			return;
		}
		// Ids of 0 or below skip the lookup. A found row's ID builds the name, so a row with ID 12
		// gives "peishi_head_12".
		FB_PeiShiCompoundBase vData = nPeiShiId > 0 ? FB_PeiShiCompoundBaseProvider.Instance.GetDataById(nPeiShiId) : null;
		if (vData == null)
		{
			vSprite.gameObject.SetActive(false);
			return;
		}
		vSprite.gameObject.SetActive(true);
		vSprite.spriteName = HeadSpritePrefix + vData.ID;
	}

	public static void SetPeiShi_Chat(UISprite vBackGround, int nPeiShiId, bool bIsSelf)
	{
		if (vBackGround == null)
		{
			return;
		}
		FB_PeiShiCompoundBase vData = nPeiShiId > 0 ? FB_PeiShiCompoundBaseProvider.Instance.GetDataById(nPeiShiId) : null;
		if (vData == null)
		{
			vBackGround.spriteName = bIsSelf ? DefaultChatSelf : DefaultChatOther;
			return;
		}
		// A row with ID 12 gives "peishi_chat_12_self" for the local player's bubble and
		// "peishi_chat_12_other" for anyone else's.
		vBackGround.spriteName = ChatSpritePrefix + vData.ID + (bIsSelf ? "_self" : "_other");
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// Utils for paid goods and privileges (特權): the pay request handed to the platform, what an RMB good still lets
/// the player buy, the privilege packs (FB_IapGift2 rows by type) and what they add to attributes, whether an
/// activity opens for the player; also the artifact list's ends and the ladder's artifact, and filling a list UI.
/// </summary>
public partial class Utils
{
	// the platform's answer to the last pay request; the sign-in/billing SDK here is a stand-in that never takes money
	public static string LastPayOrder = string.Empty;
	public static bool LastPayPaid = false;

	// ask the platform to charge an RMB good; the server grants the good when the platform reports it paid
	public static void Pay(string strGoodsName, int nGoodsId, int nCount, int nPrice, string strGoodsDesc, int nBalance,
		string strRoleId, int nRoleLevel, string strRoleName, string strServerId, string strServerName, string strVip,
		string strProductId, int nShopId, string strExtra)
	{
		LastPayOrder = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}", strRoleId, strServerId, nGoodsId, strProductId, nShopId,
			nCount, nPrice, strVip, strExtra);
		// the billing stand-in answers unpaid: nothing is granted
		LastPayPaid = false;
		LogModule.DebugLog("Pay {0} ({1}) x{2} price {3} for {4} (Lv{5}) on {6} {7}: unpaid", strGoodsName, nGoodsId, nCount, nPrice,
			strRoleName, nRoleLevel, strServerId, strServerName);
	}

	// how many of an RMB good may be bought in its refresh period (total), how many are bought (curBought) and the
	// period (buyType: the good's RefreshType); a good with no limit can always be bought
	public static bool CanRMBBuyItemByRefresh(FB_RMB rmb, out int total, out int curBought, out int buyType)
	{
		total = -1;
		curBought = 0;
		buyType = -1;
		if (rmb == null)
		{
			return false;
		}
		total = rmb.LimitValue;
		buyType = rmb.RefreshType;
		if (rmb.MDId > 0)
		{
			curBought = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId);
		}
		return total <= 0 || curBought < total;
	}

	private static FB_IapGift2 GetPrivilegeGift(EPrivilegeTagType eTag)
	{
		foreach (KeyValuePair<int, FB_IapGift2> kvp in FB_IapGift2Provider.Instance.GetData())
		{
			if (kvp.Value.Type == (int)eTag)
			{
				return kvp.Value;
			}
		}
		return null;
	}

	// the privilege of this kind is bought: its RMB good's bought count (mission data) is above zero
	public static bool IsTeQuanBought(EPrivilegeTagType eTag)
	{
		FB_IapGift2 gift = GetPrivilegeGift(eTag);
		if (gift == null || gift.RmbIdListLength <= 0)
		{
			return false;
		}
		FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(gift.GetRmbIdList(0));
		if (rmb == null || rmb.MDId <= 0)
		{
			return false;
		}
		return GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId) > 0;
	}

	// an attribute value with the privilege's raise (Power, a share: 0.2 adds a fifth) once the privilege is bought
	public static int GetTeQuanAttrValue(EPropertyType eType, int nValue, EPrivilegeTagType eTag)
	{
		if (!IsTeQuanBought(eTag))
		{
			return nValue;
		}
		FB_IapGift2 gift = GetPrivilegeGift(eTag);
		if (gift == null || gift.Power <= 0f)
		{
			return nValue;
		}
		return Mathf.FloorToInt(nValue * (1f + gift.Power));
	}

	// the activity exists and the main player's level is in its range
	public static bool IsActCanOpen(int nActivityId)
	{
		FB_ActivityBase act = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
		if (act == null)
		{
			return false;
		}
		int nLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		if (act.MinLvlLimit > 0 && nLevel < act.MinLvlLimit)
		{
			return false;
		}
		if (act.MaxLvlLimit > 0 && nLevel > act.MaxLvlLimit)
		{
			return false;
		}
		return true;
	}

	// an iOS build under App Store review hides payments and codes; set by the login's server list answer
	public static bool IosPingShen = false;

	public static bool IsIosPingShen()
	{
		return IosPingShen && Application.platform == RuntimePlatform.IPhonePlayer;
	}

	// the ladder's artifact: odd months show the one of the ladder's D side, even months the S side
	public static FB_ArtifactBase GetLadderBeginData()
	{
		int nMonth = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond).Month;
		FB_Ladder ladder = FB_LadderProvider.Instance.ListData.FirstOrDefault();
		if (ladder == null)
		{
			return null;
		}
		int nArtifactId = nMonth % 2 == 1 ? ladder.DIdShenQi : ladder.SIdShenQi;
		return FB_ArtifactBaseProvider.Instance.GetDataById(nArtifactId);
	}

	// whether the artifact list has an artifact of the same class before (left) and after (right) this one;
	// bLoop: the list wraps, so both show when the class has another artifact
	public static void GetArtifactLeftAndRightActive(int nArtifactId, bool bLoop, out bool left, out bool right)
	{
		left = false;
		right = false;
		FB_ArtifactBase cur = FB_ArtifactBaseProvider.Instance.GetDataById(nArtifactId);
		if (cur == null)
		{
			return;
		}
		List<FB_ArtifactBase> list = FB_ArtifactBaseProvider.Instance.ListData;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] == cur || list[i].Class != cur.Class)
			{
				continue;
			}
			if (bLoop)
			{
				left = true;
				right = true;
				return;
			}
			if (list[i].Index < cur.Index)
			{
				left = true;
			}
			else if (list[i].Index > cur.Index)
			{
				right = true;
			}
		}
	}

	// the grid holds nCount copies of the unit (the first ones shown, the rest hidden), laid out from the top
	public static void FillListInfo(int nCount, GameObject unit, UIGrid grid, UIScrollView scrollView)
	{
		if (unit == null || grid == null)
		{
			return;
		}
		unit.SetActive(false);
		UnityEngine.Transform gridTrans = grid.transform;
		int nHave = 0;
		for (int i = 0; i < gridTrans.childCount; i++)
		{
			if (gridTrans.GetChild(i).gameObject != unit)
			{
				nHave++;
			}
		}
		for (int i = nHave; i < nCount; i++)
		{
			NGUITools.AddChild(grid.gameObject, unit);
		}
		int nIndex = 0;
		for (int i = 0; i < gridTrans.childCount; i++)
		{
			GameObject child = gridTrans.GetChild(i).gameObject;
			if (child == unit)
			{
				continue;
			}
			child.SetActive(nIndex < nCount);
			nIndex++;
		}
		grid.Reposition();
		if (scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}
}

using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

/// <summary>
/// Utils for the models of characters and fake objects: the equipment-star effect and the activity avatar each hang
/// on the model as a named child object (the effect's art is the engine's; here the child keeps which effect the
/// model wears), the server's facing, the UI scale against the design screen, head and school sprites.
/// </summary>
public partial class Utils
{
	private const string EquipStarEffectName = "EquipStarEffect";
	private const string ActivityAvatarName = "ActivityAvatar";

	// the design screen the UI effects are made for
	private const float DesignScreenWidth = 1280f;
	private const float DesignScreenHeight = 720f;

	// the equipment star count changed from nOldStar to nNewStar: the model's star effect follows it
	public static void OnEquipStarCountChange(GameObject model, int nOldStar, int nNewStar, int nMenPai)
	{
		if (model == null)
		{
			return;
		}
		if (nOldStar != nNewStar || model.transform.Find(EquipStarEffectName) == null)
		{
			ProcessEquipStarEffect(model, nNewStar, nMenPai);
		}
	}

	public static void OnEquipStarCountChange(Obj obj, int nOldStar, int nNewStar, int nMenPai)
	{
		if (obj == null)
		{
			return;
		}
		OnEquipStarCountChange(obj.gameObject, nOldStar, nNewStar, nMenPai);
	}

	// the star effect of nStar stars (none below one) on the model; the school picks the effect's look
	public static void ProcessEquipStarEffect(GameObject model, int nStar, int nMenPai)
	{
		if (model == null)
		{
			return;
		}
		SetModelChild(model, EquipStarEffectName, nStar > 0 ? "Star" + nStar + "_MenPai" + nMenPai : null);
	}

	public static void OnActivityAvatarChange(GameObject model, int nOldAvatarId, int nNewAvatarId)
	{
		if (model == null)
		{
			return;
		}
		if (nOldAvatarId != nNewAvatarId || (nNewAvatarId > 0 && model.transform.Find(ActivityAvatarName) == null))
		{
			SetModelChild(model, ActivityAvatarName, nNewAvatarId > 0 ? nNewAvatarId.ToString() : null);
		}
	}

	public static void OnPlayerActivityAvatarChange(GameObject model, int nOldAvatarId, int nNewAvatarId)
	{
		OnActivityAvatarChange(model, nOldAvatarId, nNewAvatarId);
	}

	public static void OnOtherPlayerActivityAvatarChange(GameObject model, int nNewAvatarId)
	{
		if (model == null)
		{
			return;
		}
		SetModelChild(model, ActivityAvatarName, nNewAvatarId > 0 ? nNewAvatarId.ToString() : null);
	}

	// the child strName of model holds strValue (as its only child), or goes when strValue is null
	private static void SetModelChild(GameObject model, string strName, string strValue)
	{
		Transform old = model.transform.Find(strName);
		if (old != null)
		{
			if (strValue != null && old.childCount == 1 && old.GetChild(0).name == strValue)
			{
				return;
			}
			old.gameObject.SetActive(false);
			old.SetParent(null);
			Object.Destroy(old.gameObject);
		}
		if (strValue == null)
		{
			return;
		}
		GameObject holder = new GameObject(strName);
		holder.transform.SetParent(model.transform, false);
		GameObject value = new GameObject(strValue);
		value.transform.SetParent(holder.transform, false);
	}

	// the server sends a facing as radians about the vertical axis, 0 pointing along +z
	public static Quaternion DirServerToClient(float fDir)
	{
		return Quaternion.Euler(0f, fDir * Mathf.Rad2Deg, 0f);
	}

	// the scale that fits a full-screen UI effect made for the design screen to this screen
	public static Vector3 GetAdapterScale()
	{
		if (Screen.width <= 0 || Screen.height <= 0)
		{
			return Vector3.one;
		}
		float fDesign = DesignScreenWidth / DesignScreenHeight;
		float fScreen = (float)Screen.width / Screen.height;
		if (fScreen > fDesign)
		{
			return new Vector3(fScreen / fDesign, 1f, 1f);
		}
		return new Vector3(1f, fDesign / fScreen, 1f);
	}

	// a point on the ground under (or above) vPos; without a terrain the ground is the point's own height
	public static Vector3 GetTerrainPosition(Vector3 vPos)
	{
		RaycastHit hit;
		Vector3 vFrom = new Vector3(vPos.x, vPos.y + 500f, vPos.z);
		if (Physics.Raycast(vFrom, Vector3.down, out hit, 1000f))
		{
			return hit.point;
		}
		return vPos;
	}

	// the head sprite of a school (門派), as the ladder and offline UIs name them: touxiang_icon_<school>_0<sex>
	public static string GetHeadNameByMenPai(CharacterDefine.MenPai eMenPai)
	{
		return "touxiang_icon_" + (int)eMenPai + "_00";
	}

	public static string GetHeadNameByMenPai(int nMenPai)
	{
		return GetHeadNameByMenPai((CharacterDefine.MenPai)nMenPai);
	}

	// the small school sprite on a team member's row
	public static string GetTeamMemPaiSprite(int nMenPai)
	{
		return "team_menpai_" + nMenPai;
	}
}

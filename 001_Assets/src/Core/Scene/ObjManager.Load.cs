/*
 * Every model load goes through LoadCharModel, which builds a CharModelLoadTask with the parent
 * and three pass-through parameters and runs it; the finish callback gets those parameters back.
 * Most wrappers then place the model with PlaceModel (under the parent, at the local origin, with
 * the parent's layer on the whole hierarchy) and name it, because RideOn finds the rider's model
 * by the name "Model". Several completion handlers check that their owner still wants this model
 * (object alive, same fake root, same mount row) and destroy the loaded object when it does not.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.FakeObject;
using Games.Animation_Modle;
using Shark;

/// <summary>
/// ObjManager 的模型加载：场景对象、界面假模型、坐骑、武器、星魂（XingHun）、神器模型都经 CharModelLoadTask 加载
/// （加载完挂到给出的父节点下，再回调 LoadSingleFinish，带回调用者给的三个参数）。
/// </summary>
public partial class ObjManager
{
	private static void LoadCharModel(string resPath, GameObject objParent, CharModelLoadTask.LoadSingleFinish delFinish, object param1, object param2, object param3)
	{
		// An empty path returns before any task is created, so the finish callback never runs.
		if (string.IsNullOrEmpty(resPath))
		{
			return;
		}
		CharModelLoadTask task = new CharModelLoadTask(resPath, (int)CharModelLoadTask.CharModelEFileType.CharModelEFileType_Prefab, objParent, delFinish, param1, param2, param3);
		task.Execute();
	}

	// 新模型放在父节点原点，层跟父节点走
	private static void PlaceModel(GameObject model, GameObject objParent)
	{
		if (model == null)
		{
			return;
		}
		Transform trans = model.transform;
		if (objParent != null)
		{
			trans.parent = objParent.transform;
			// The layer is copied to every child, so cameras and layer-based checks treat the
			// whole model like its parent.
			SetLayer(model, objParent.layer);
		}
		// The local reset happens even without a parent, which puts the model at the world origin.
		trans.localPosition = Vector3.zero;
		trans.localRotation = Quaternion.identity;
	}

	private static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		// Depth-first recursion over all descendants.
		for (int i = 0; i < go.transform.childCount; i++)
		{
			SetLayer(go.transform.GetChild(i).gameObject, layer);
		}
	}

	// 场景对象的模型：nCharModelId 为模型表 ID（按表里的缩放），-1 时不缩放
	public static void ReloadModel(GameObject objParent, string resPath, object param1, object param2, int nCharModelId, CharModelLoadTask.LoadSingleFinish delFinish, object param3 = null)
	{
		// The row is looked up once, before loading, and the callback uses it for scaling.
		FB_CharModel charModel = nCharModelId > 0 ? FB_CharModelProvider.Instance.GetDataById(nCharModelId) : null;
		LoadCharModel(resPath, objParent, delegate (string modelName, GameObject resObj, object p1, object p2, object p3)
		{
			// The model is placed first, then scaled. A row Scale of 1.5 sets localScale to (1.5,
			// 1.5, 1.5); a Scale of 0 or below keeps the model's own scale.
			PlaceModel(resObj, objParent);
			if (resObj != null && charModel != null && charModel.Scale > 0f)
			{
				resObj.transform.localScale = Vector3.one * charModel.Scale;
			}
			if (delFinish != null)
			{
				// delFinish still runs when the load produced no object, with resObj null.
				delFinish(modelName, resObj, p1, p2, p3);
			}
		}, param1, param2, param3);
	}

	// 采集点的模型加载完：换掉旧模型，按模型表初始化动画
	public static void AsycReloadGroupPointModelOver(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		Obj_GroupPoint point = param1 as Obj_GroupPoint;
		// The point is gone, so the loaded model is destroyed rather than left in the scene.
		if (point == null || point.gameObject == null)
		{
			if (resObj != null)
			{
				Object.Destroy(resObj);
			}
			return;
		}
		if (resObj == null)
		{
			return;
		}
		// The old model is destroyed only when it is a different object.
		if (point.ModelNode != null && point.ModelNode != resObj)
		{
			Object.Destroy(point.ModelNode);
		}
		resObj.name = "Model";
		point.ModelNode = resObj;
		// The animation uses the row for the point's ModelID, not a row passed with the load.
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(point.ModelID);
		if (charModel != null)
		{
			point.InitAnimation(charModel);
		}
	}

	// 界面假模型：模型挂在假模型节点（FakeObjModel）下，建好动画后依次回调 delFinish、delFinishLater。
	// objList：假模型表 ID、模型表行、武器模型 ID、染色
	public static bool ReloadFakeModel(FakeObject fakeObj, string resPath, List<object> objList, CharModelLoadTask.LoadSingleFinish delFinish, CharModelLoadTask.LoadSingleFinish delFinishLater)
	{
		if (fakeObj == null || fakeObj.FakeObjModel == null || string.IsNullOrEmpty(resPath))
		{
			return false;
		}
		GameObject fakeRoot = fakeObj.FakeObjModel;
		// Element 1 of objList must be the model-table row; anything else means the animation is
		// not set up.
		FB_CharModel charModel = objList != null && objList.Count > 1 ? objList[1] as FB_CharModel : null;
		LoadCharModel(resPath, fakeRoot, delegate (string modelName, GameObject resObj, object p1, object p2, object p3)
		{
			if (resObj == null)
			{
				return;
			}
			// fakeRoot was captured when the load began, so a different FakeObjModel now means the
			// load is stale.
			if (fakeObj.FakeObjModel != fakeRoot)
			{
				// 模型加载期间假模型已经换掉
				Object.Destroy(resObj);
				return;
			}
			resObj.name = "Model";
			PlaceModel(resObj, fakeRoot);
			if (fakeObj.FakeObjectById != null && fakeObj.FakeObjectById.Scale > 0f)
			{
				// The scale goes on the fake root, not on the loaded model.
				fakeRoot.transform.localScale = Vector3.one * fakeObj.FakeObjectById.Scale;
			}
			if (fakeObj.ObjAnim == null)
			{
				// The animation component is created once and reused by later reloads.
				fakeObj.ObjAnim = ComponentFactory.Inst.CheckAndCreateComponent<ObjAnimModel>(fakeRoot, true);
			}
			if (charModel != null)
			{
				fakeObj.ObjAnim.InitAnimation(charModel.Id, null);
			}
			if (fakeObj.AnimaId > 0)
			{
				fakeObj.PlayAnim(fakeObj.AnimaId);
			}
			if (delFinish != null)
			{
				delFinish(modelName, resObj, p1, p2, p3);
			}
			if (delFinishLater != null)
			{
				delFinishLater(modelName, resObj, p1, p2, p3);
			}
		}, fakeObj, objList, null);
		// true only means the load was started; false means neither callback will run.
		return true;
	}

	// 假模型的背景：挂在背景节点下，按假模型表的偏移和旋转摆好
	public static void ReloadFakeObjBackGround(FakeObject fakeObj, string bgPath, FB_FakeObject fakeObjData)
	{
		if (fakeObj == null || fakeObj.FakeObjBackGround == null)
		{
			return;
		}
		GameObject bgRoot = fakeObj.FakeObjBackGround;
		LoadCharModel(bgPath, bgRoot, delegate (string modelName, GameObject resObj, object p1, object p2, object p3)
		{
			if (resObj == null)
			{
				return;
			}
			PlaceModel(resObj, bgRoot);
			if (fakeObjData != null)
			{
				// The table's offset and rotation replace the origin set by PlaceModel.
				resObj.transform.localPosition = new Vector3(fakeObjData.XOffSet, fakeObjData.YOffSet, fakeObjData.ZOffset);
				resObj.transform.localRotation = Quaternion.Euler(fakeObjData.XRotation, fakeObjData.YRotation, fakeObjData.ZRotation);
			}
			// The background root is activated only after a model arrives, so an empty bgPath
			// leaves it as it was.
			bgRoot.SetActive(true);
		}, fakeObj, fakeObjData, null);
	}

	// 神器界面的模型：挂在神器节点下，由节点上的控制逻辑摆放
	public static void ReloadArtifactModel(GameObject objParent, string resPath, object itemData, object moveControl)
	{
		LoadCharModel(resPath, objParent, delegate (string modelName, GameObject resObj, object p1, object p2, object p3)
		{
			// Only placement happens here; the two parameters are passed along to the callback.
			PlaceModel(resObj, objParent);
		}, itemData, moveControl, null);
	}

	// 星魂（XingHun）的模型：加载完在星魂物体上初始化星魂逻辑，交给主人
	public static void ReloadXingHunModel(GameObject xingHunGo, string resPath, FB_CharXingHun charXingHun, CharModelLoadTask.LoadSingleFinish delFinish, Obj_OtherPlayer owner)
	{
		LoadCharModel(resPath, xingHunGo, delegate (string modelName, GameObject resObj, object p1, object p2, object p3)
		{
			if (resObj == null || xingHunGo == null || owner == null)
			{
				return;
			}
			resObj.name = "Model";
			PlaceModel(resObj, xingHunGo);
			Obj_XingHun xingHun = ComponentFactory.Inst.CheckAndCreateComponent<Obj_XingHun>(xingHunGo, true);
			// The component is created or reused on xingHunGo and initialised, then stored on the
			// owner before delFinish runs.
			xingHun.Init(xingHunGo, owner, charXingHun, !owner.CanActiveXingHun());
			owner.XingHunObj = xingHun;
			if (delFinish != null)
			{
				delFinish(modelName, resObj, p1, p2, p3);
			}
		}, charXingHun, owner, null);
	}

	// 坐骑模型：加载到角色（或假模型）身上，完成后由 delFinish（OnAsycLoadMount / OnAsycLoadFakeMount）骑上去
	public void ReloadMountModel(GameObject objParent, string resPath, CharModelLoadTask.LoadSingleFinish delFinish, object rider, FB_CharMount charMount)
	{
		// The parameters are ordered to match the finish handlers: the rider as param1, the mount
		// row as param2 and the parent as param3.
		LoadCharModel(resPath, objParent, delFinish, rider, charMount, objParent);
	}

	// 角色坐骑加载完：坐骑节点挂到角色下，角色模型挪到坐骑上
	public void OnAsycLoadMount(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		Obj_OtherPlayer player = param1 as Obj_OtherPlayer;
		FB_CharMount charMount = param2 as FB_CharMount;
		// The load is stale if the player has no mount node or the row for its current MountID is
		// not the one this load began with; the loaded model is then destroyed.
		if (player == null || player.MountObj == null || charMount == null || FB_CharMountProvider.Instance.GetDataById(player.MountID) != charMount)
		{
			if (resObj != null)
			{
				Object.Destroy(resObj);
			}
			return;
		}
		RideOn(player.MountObj, resObj, player.ObjTransform);
		player.ResetVisibal();
	}

	// 假模型坐骑加载完
	public void OnAsycLoadFakeMount(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		FakeObject fakeObj = param1 as FakeObject;
		FB_CharMount charMount = param2 as FB_CharMount;
		if (fakeObj == null || fakeObj.MountObj == null || fakeObj.FakeObjModel == null || charMount == null || FB_CharMountProvider.Instance.GetDataById(fakeObj.MountID) != charMount)
		{
			if (resObj != null)
			{
				Object.Destroy(resObj);
			}
			return;
		}
		RideOn(fakeObj.MountObj, resObj, fakeObj.FakeObjModel.transform);
	}

	private void RideOn(Obj_Mount mountObj, GameObject mountModel, Transform riderRoot)
	{
		if (mountModel == null)
		{
			return;
		}
		Transform mountTrans = mountObj.transform;
		// The mount node goes under the rider root at its origin. The mount model then goes under
		// the mount node, and so does the rider's model.
		mountTrans.parent = riderRoot;
		mountTrans.localPosition = Vector3.zero;
		mountTrans.localRotation = Quaternion.identity;
		mountModel.name = "MountModel";
		PlaceModel(mountModel, mountObj.gameObject);
		// 骑手的模型挪到坐骑下（下坐骑时再挪回来）
		Transform riderModel = riderRoot.Find("Model");
		// The rider's model is found by name only, so it must be a direct child named "Model". If
		// it is absent, the mount is set up without moving anything.
		if (riderModel != null)
		{
			riderModel.parent = mountTrans;
			riderModel.localPosition = Vector3.zero;
			riderModel.localRotation = Quaternion.identity;
		}
		// The animation component is created once and reinitialised on each ride with the new
		// mount model.
		if (mountObj.AnimLogic == null)
		{
			mountObj.AnimLogic = ComponentFactory.Inst.CheckAndCreateComponent<AnimationLogic>(mountObj.gameObject, true);
		}
		mountObj.AnimLogic.InitState(mountModel);
		mountObj.FirstRide = true;
	}

	// 武器模型：挂在角色身上，完成后回调
	public void ReloadWeapon(GameObject objParent, string resPath, CharModelLoadTask.LoadSingleFinish delFinish, object param1, object param2 = null)
	{
		LoadCharModel(resPath, objParent, delegate (string modelName, GameObject resObj, object p1, object p2, object p3)
		{
			if (resObj != null)
			{
				// The model is named "Weapon" and placed only when it loaded, but delFinish runs
				// either way.
				resObj.name = "Weapon";
				PlaceModel(resObj, objParent);
			}
			if (delFinish != null)
			{
				delFinish(modelName, resObj, p1, p2, p3);
			}
		}, param1, param2, null);
	}

	// 换模型（变身等）加载完：param1 为角色，旧模型换成新模型
	public void AsyncChangeModelOver(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		Obj_Character obj = param1 as Obj_Character;
		if (obj == null || obj.gameObject == null)
		{
			if (resObj != null)
			{
				Object.Destroy(resObj);
			}
			return;
		}
		if (resObj == null)
		{
			return;
		}
		if (obj.ModelNode != null && obj.ModelNode != resObj)
		{
			Object.Destroy(obj.ModelNode);
		}
		resObj.name = "Model";
		obj.ModelNode = resObj;
		if (obj.AnimLogic != null)
		{
			obj.AnimLogic.InitState(resObj);
		}
		// The name board is reset before visibility, after the animation has been bound to the new
		// model.
		obj.ResetNameBoardOnReloadModelOver();
		obj.ResetVisibal();
	}
}

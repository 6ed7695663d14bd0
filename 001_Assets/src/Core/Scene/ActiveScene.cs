/*
 * Owns one root GameObject, under which Init builds the per-scene holders. These are the drop,
 * name board, area, mission effect and group point roots, three fake-model roots each with its own
 * camera, an inactive post-process volume and the group point message component.
 * RelaseActiveSceneData destroys that root and nulls the references, so the Show and Hide
 * fake-model methods work only between Init and release. Update drives floating text, group point
 * messages and the artifact camera, and static helpers snap positions to the ground.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Games.Scene
{
	/// <summary>
	/// 当前场景（GameManager.ActiveScene）：场景逻辑启动时 Init 建好场景里各类对象的根节点
	/// （掉落、名字板、区域、任务特效、采集点）和界面上显示假模型用的几组节点与相机；
	/// 场景逻辑销毁时 RelaseActiveSceneData 清掉。另提供地面高度与导航网格上的位置查询。
	/// </summary>
	public class ActiveScene
	{
		// 从高处向下找地面
		private const float TerrainRayHeight = 500f;
		/// <summary>
		/// How far NavMesh.SamplePosition may search from the given point for a nav mesh position.
		/// </summary>
		private const float NavSampleDistance = 5f;

		/// <summary>
		/// Parent of every GameObject Init creates; destroying it destroys them all.
		/// </summary>
		private GameObject m_SceneRoot;

		public Camera MainCamera;

		public GameObject DropItemBoardRoot;
		public GameObject DropSoulRoot;
		public GameObject NameBoardRoot;
		public GameObject AreaItem;
		public GameObject MissionSceneEffect;
		public GameObject GroupPoints;

		// 界面上显示的假模型：相机在根节点上，模型挂在 Trans 下
		public GameObject FakeObjRoot;
		public GameObject FakeObjTrans;
		public Camera FakeObjCam;
		public GameObject FakeObjShadowPlane;
		public GameObject TeamFakeObjRoot;
		public Transform TeamFakeObjTrans;
		public GameObject OfflineCompetitionFakeObjRoot;
		public Transform OfflineCompetitionFakeObjTrans;

		// 界面上正在显示的假模型，场景清掉时一起清
		public FakeObjectHelper FakeObjHelper;

		// 场景后处理（PostProcessVolume 所在的物体），默认关着，界面需要时打开
		public GameObject PostProcess;

		// 采集点触发的场景 buff 请求，逐个发给服务器
		public GroupPointMessage GroupPointMessage;

		// 神器界面的相机
		public ArtifactUICameraLogic ArtifactCameraLogic;

		// 场景里的飘字
		public DamageBoardManager DamageBoardManager = new DamageBoardManager();

		public void Init()
		{
			// Clears any earlier scene first, so calling Init twice leaves no old root behind.
			RelaseActiveSceneData();
			m_SceneRoot = new GameObject("ActiveScene");
			// Camera.main is the first enabled camera tagged MainCamera, or null if there is none.
			MainCamera = Camera.main;

			DropItemBoardRoot = CreateRoot("DropItemBoardRoot", m_SceneRoot.transform);
			DropSoulRoot = CreateRoot("DropSoulRoot", m_SceneRoot.transform);
			NameBoardRoot = CreateRoot("NameBoardRoot", m_SceneRoot.transform);
			AreaItem = CreateRoot("AreaItem", m_SceneRoot.transform);
			MissionSceneEffect = CreateRoot("MissionSceneEffect", m_SceneRoot.transform);
			GroupPoints = CreateRoot("GroupPoints", m_SceneRoot.transform);

			Transform fakeObjTrans;
			// FakeObjTrans keeps the model node's GameObject, while the team and offline
			// competition roots keep its Transform.
			FakeObjRoot = CreateFakeObjRoot("FakeObjRoot", out fakeObjTrans);
			FakeObjTrans = fakeObjTrans.gameObject;
			FakeObjCam = FakeObjRoot.GetComponent<Camera>();
			// The shadow plane is a child of the model node, so it moves with the model.
			FakeObjShadowPlane = CreateRoot("FakeObjShadowPlane", fakeObjTrans);
			TeamFakeObjRoot = CreateFakeObjRoot("TeamFakeObjRoot", out TeamFakeObjTrans);
			OfflineCompetitionFakeObjRoot = CreateFakeObjRoot("OfflineCompetitionFakeObjRoot", out OfflineCompetitionFakeObjTrans);
			FakeObjHelper = new FakeObjectHelper();

			PostProcess = CreateRoot("PostProcess", m_SceneRoot.transform);
			// The volume is added and then left inactive until ShowPostPrccess.
			PostProcess.AddComponent<UnityEngine.Rendering.PostProcessing.PostProcessVolume>();
			PostProcess.SetActive(false);

			GameObject groupPointMessage = CreateRoot("GroupPointMessage", m_SceneRoot.transform);
			// The component lives under the scene root, so release destroys it along with the
			// root.
			GroupPointMessage = groupPointMessage.AddComponent<GroupPointMessage>();
			ArtifactCameraLogic = new ArtifactUICameraLogic();

			// All three fake-model roots start inactive, so their cameras do not render until a
			// Show call.
			HideFakeObj();
			HideTeamFakeObj();
			HideOfflineCompetitionFakeObj();
		}

		private GameObject CreateRoot(string name, Transform parent)
		{
			GameObject root = new GameObject(name);
			root.transform.parent = parent;
			return root;
		}

		// 假模型的根：带一个相机，模型挂在 TransformOff 节点下（FakeObjTrans；转职、灵宝、新神器界面按这个名字找模型）
		private GameObject CreateFakeObjRoot(string name, out Transform objTrans)
		{
			GameObject root = CreateRoot(name, m_SceneRoot.transform);
			root.AddComponent<Camera>();
			objTrans = CreateRoot("TransformOff", root.transform).transform;
			return root;
		}

		public void RelaseActiveSceneData()
		{
			if (m_SceneRoot != null)
			{
				// Object.Destroy takes effect later in the frame. The fields are nulled at once,
				// so nothing reaches the old objects through this class.
				Object.Destroy(m_SceneRoot);
			}
			m_SceneRoot = null;
			MainCamera = null;
			DropItemBoardRoot = null;
			DropSoulRoot = null;
			NameBoardRoot = null;
			AreaItem = null;
			MissionSceneEffect = null;
			GroupPoints = null;
			FakeObjRoot = null;
			FakeObjTrans = null;
			FakeObjCam = null;
			FakeObjShadowPlane = null;
			TeamFakeObjRoot = null;
			TeamFakeObjTrans = null;
			OfflineCompetitionFakeObjRoot = null;
			OfflineCompetitionFakeObjTrans = null;
			// The helper is cleared before its reference is dropped, so models still on display
			// are cleaned up too.
			if (FakeObjHelper != null)
			{
				FakeObjHelper.Clear();
			}
			FakeObjHelper = null;
			PostProcess = null;
			GroupPointMessage = null;
			ArtifactCameraLogic = null;
			// DamageBoardManager is only cleared, not nulled, because the field initializer
			// creates it once with the class and Init never replaces it.
			DamageBoardManager.Clear();
		}

		// 每帧（GameManager.ObjUpdate）：逐个发出采集点的场景 buff 请求
		public void Update()
		{
			// Floating text updates even before Init, because its manager always exists. The other
			// two parts wait for Init.
			DamageBoardManager.Update();
			if (GroupPointMessage != null)
			{
				GroupPointMessage.MyUpdate();
			}
			// 神器界面的展示摄像机：模型与左右移动
			if (ArtifactCameraLogic != null)
			{
				ArtifactCameraLogic.Update();
				// Update and LateUpdate both run in this one call.
				ArtifactCameraLogic.LateUpdate();
			}
		}

		public void ShowPostPrccess()
		{
			if (PostProcess != null)
			{
				PostProcess.SetActive(true);
			}
		}

		public void HidePostPrccess()
		{
			if (PostProcess != null)
			{
				PostProcess.SetActive(false);
			}
		}

		public void ShowFakeObj()
		{
			// Throws before Init or after release, because the root is null then.
			FakeObjRoot.SetActive(true);
		}

		public void HideFakeObj()
		{
			FakeObjRoot.SetActive(false);
		}

		public void ShowTeamFakeObj()
		{
			TeamFakeObjRoot.SetActive(true);
		}

		public void HideTeamFakeObj()
		{
			TeamFakeObjRoot.SetActive(false);
		}

		public void ShowOfflineCompetitionFakeObj()
		{
			OfflineCompetitionFakeObjRoot.SetActive(true);
		}

		public void HideOfflineCompetitionFakeObj()
		{
			OfflineCompetitionFakeObjRoot.SetActive(false);
		}

		// 地面上的位置：从高处向下打射线，打到地面就落到地面上，打不到原样返回
		public static Vector3 GetTerrainPosition(Vector3 pos)
		{
			bool canReach;
			return GetTerrainPosition(pos, out canReach);
		}

		public static Vector3 GetTerrainPosition(Vector3 pos, out bool canReach)
		{
			RaycastHit hit;
			// The ray starts at height 500 above the x/z point and goes straight down, so it finds
			// the first collider below 500. Example: pos (10, 3, 20) over ground at y 2.5 returns
			// (10, 2.5, 20).
			canReach = Physics.Raycast(new Vector3(pos.x, TerrainRayHeight, pos.z), Vector3.down, out hit);
			if (canReach)
			{
				return hit.point;
			}
			// On a miss, pos comes back unchanged, including its y, and canReach is false.
			return pos;
		}

		public float GetTerrainHeight(Vector3 pos)
		{
			// On a miss this is just pos.y.
			return GetTerrainPosition(pos).y;
		}

		// 导航网格上离 pos 最近的点，附近没有导航网格时原样返回
		public Vector3 GetNavSamplePosition(Vector3 pos)
		{
			NavMeshHit hit;
			// Searches every area within 5 units. If no point is found, pos is returned unchanged.
			if (NavMesh.SamplePosition(pos, out hit, NavSampleDistance, NavMesh.AllAreas))
			{
				return hit.position;
			}
			return pos;
		}
	}
}

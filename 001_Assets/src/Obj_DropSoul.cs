/*
 * BubbleParam holds chat-bubble settings. Obj_DropSoul is a soul pickup: Init places it on the
 * terrain under a given transform and starts loading two effects. Update waits one second, then
 * swaps the first effect for the second and starts MoveToPlayer through StartCoroutineManager. The
 * coroutine steers the object toward the main player and hides it and both effects on arrival.
 */
using System.Collections;
using System.Collections.Generic;
using Games.Scene;
using UnityEngine;
using Shark;
namespace Games.LogicObj
{
    /// <summary>
    /// Plain container for a chat bubble: text index, display time and whether the text also goes
    /// to the chat box.
    /// </summary>
    public class BubbleParam
    {
        public int IdStr;        //聊天索引
        public float LifeTime;   //显示时间
        public bool IsShowInChat; //是否显示才聊天框 forTest
        public BubbleParam(int nIdStr, float fLifeTime, bool bIsShowInChat)
        {
            IdStr = nIdStr;
            LifeTime = fLifeTime;
            IsShowInChat = bIsShowInChat;
        }
    }
    /// <summary>
    /// 掉落灵魂
    /// </summary>
    public class Obj_DropSoul : Obj
    {
        private GameObject m_ObjEffect;
        private GameObject m_ObjEffectBalt;
        /// <summary>
        /// Seconds accumulated during the waiting phase; reset to zero when the wait ends.
        /// </summary>
        private float m_curTimeDelay;//计时时间
        private readonly float m_fRotation;//旋转
        /// <summary>
        /// True from Init until one second has passed; cleared so the coroutine is started only
        /// once per Init.
        /// </summary>
        private bool isWaiting = true;
        private readonly float m_durDelay = 1;
        /// <summary>
        /// Effect table ids: the first effect shows while waiting, the second during the flight.
        /// </summary>
        private readonly int m_soulDie = 1128001;
        private readonly int m_soulBalt = 1128002;

        public Obj_DropSoul()
        {

        }
        void OnDisable()
        {
            StartCoroutineManager.inst.RemoveCoroute(MoveToPlayer());
        }

        protected override void Update()
        {
            // When the wait ends, hides the waiting effect, shows the flight effect if it has
            // loaded, and starts the flight.
            if (isWaiting)
            {
                m_curTimeDelay += Time.deltaTime;
                if (m_curTimeDelay > m_durDelay)
                {
                    m_curTimeDelay = 0f;
                    isWaiting = false;
                    if (null != m_ObjEffect)
                    {
                        if (m_ObjEffect.activeSelf == true)
                        {
                            m_ObjEffect.SetActive(false);
                        }
                    }
                    if (null != m_ObjEffectBalt)
                    {
                        if (m_ObjEffectBalt.activeSelf == false)
                        {
                            m_ObjEffectBalt.SetActive(true);
                        }
                    }
                    StartCoroutineManager.inst.ProcessFun(MoveToPlayer());
                }
            }
        }






        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(Transform mTrans)
        {
            if (null == ObjTransform)
            {
                m_ObjTransform = gameObject.transform;
            }

            isWaiting = true;
            if (GameManager.gameManager.ActiveScene != null
                && null != GameManager.gameManager.ActiveScene.DropSoulRoot)
            {
                ObjTransform.parent = GameManager.gameManager.ActiveScene.DropSoulRoot.transform;
            }
            else
            {
                LogModule.ErrorLog("GameManager.gameManager.ActiveScene.DropSoulRoot is null");
            }

            //设置掉落位置。
            if (ObjManager.Instance.MainPlayer == null)
            {
                return;
            }

            // Uses only the XZ of the given transform; height comes from the terrain, plus 0.2.
            Vector3 pos = new Vector3(mTrans.position.x, 0, mTrans.position.z);
            pos = ActiveScene.GetTerrainPosition(pos);
            pos.y += 0.2f;
            ObjTransform.position = pos;
            ObjTransform.Rotate(Vector3.up * m_fRotation);

            // On re-initialization the existing waiting effect is reactivated instead of being
            // loaded again.
            if (null == m_ObjEffect)
            {
                LoadEffect(m_soulDie, gameObject);
            }
            else
            {
                if (!m_ObjEffect.activeSelf)
                {
                    m_ObjEffect.SetActive(true);
                }
            }
            // The flight effect is loaded only once; Update activates it later.
            if (null == m_ObjEffectBalt)
            {
                LoadEffectBalt(m_soulBalt, gameObject);
            }
        }
        /// <summary>
        /// 装载目标
        /// </summary>
        private void LoadEffect(int effectId, GameObject parGo)
        {

            Shark.FB_Effect _tempData = FB_EffectProvider.Instance.GetDataById(effectId);
            if (_tempData == null)
            {
                return;
            }

            GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(_tempData.Path, parGo, -1, null, null, 0, 0,
                 new EffectLoadTask.OnEffectLoad(OnEffectLoad), parGo, null));
        }
        /// <summary>
        /// Parents the effect to the drop with an identity local transform, so it sits at the
        /// drop's origin.
        /// </summary>
        private void OnEffectLoad(EffectLoadTask vTask)
        {
            m_ObjEffect = vTask.InstGO;
            Transform tr = m_ObjEffect.transform;
            tr.parent = m_ObjTransform;
            tr.localPosition = Vector3.zero;
            tr.localRotation = Quaternion.identity;
            tr.localScale = Vector3.one;

            if (!m_ObjEffect.activeSelf)
            {
                m_ObjEffect.SetActive(true);
            }
        }

        /// <summary>
        /// 装载目标
        /// </summary>
        private void LoadEffectBalt(int effectId, GameObject parGo)
        {

            Shark.FB_Effect _tempData = FB_EffectProvider.Instance.GetDataById(effectId);
            if (_tempData == null)
            {
                return;
            }

            GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(_tempData.Path, parGo, -1, null, null, 0, 0,
                 new EffectLoadTask.OnEffectLoad(OnEffectLoadBalt), parGo, null));
        }
        private void OnEffectLoadBalt(EffectLoadTask vTask)
        {
            m_ObjEffectBalt = vTask.InstGO;
            GameObject GetObj = m_ObjEffectBalt as GameObject;

            GetObj.transform.parent = m_ObjTransform;
            GetObj.transform.localPosition = Vector3.zero;
            GetObj.transform.localRotation = Quaternion.identity;
            GetObj.transform.localScale = Vector3.one;

        }

        /// <summary>
        /// Each frame aims at a point one unit above the main player. LookAt does not move the
        /// object, so for any nonzero distance the ratio is 1 and the heading is pitched by −10°
        /// about local X. The step is capped at the remaining distance, for example about 0.083 per
        /// frame at 60 fps. The flight ends after the step taken when the distance falls under 0.5.
        /// </summary>
        IEnumerator MoveToPlayer()
        {
            float speed = 5f;
            bool move = true;
            while (move)
            {
                Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
                if (player == null || gameObject == null)
                {
                    break;
                }
                Vector3 pos = player.ObjTransform.position + Vector3.up;

                float pre = Vector3.Distance(ObjTransform.position, pos);
                ObjTransform.LookAt(pos);
                float offset = Mathf.Min(1, Vector3.Distance(ObjTransform.position, pos) / pre) * 10;
                ObjTransform.rotation = ObjTransform.rotation * Quaternion.Euler(Mathf.Clamp(-offset, -42, 42), 0, 0);

                float dis = Vector3.Distance(ObjTransform.position, pos);
                if (dis < 0.5f)
                {
                    move = false;
                }

                ObjTransform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, dis));
                yield return null;
            }

            // Hides the drop and both effects once the flight ends or the player is gone.
            if (gameObject != null && gameObject.activeSelf == true)
            {
                gameObject.SetActive(false);
            }

            if (m_ObjEffect != null && m_ObjEffect.activeSelf == true)
            {
                m_ObjEffect.SetActive(false);
            }
            if (m_ObjEffectBalt != null && m_ObjEffectBalt.activeSelf == true)
            {
                m_ObjEffectBalt.SetActive(false);
            }
        }



    }
}

/*
 * Drives the exit button and the skill slots of the vehicle UI, each slot with a cooldown overlay.
 * Awake reads the current vehicle and the player's skill list once. It creates one SkillCooldown
 * per slot, and a null for empty slots, so list indices match the serialized arrays. Each Update
 * reads every SkillCooldown's state, which reloads its timing from the player's cooldown data, and
 * draws the fill, rotation and seconds while the skill waits. Overlay objects are switched only
 * when StateChange reports a transition.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class Carrier : ComponentBase
{
    public GameObject m_goExit;
    /// <summary>
    /// These arrays are indexed in parallel per slot and need at least as many entries as
    /// m_goSkill; OwnSkillInfo must have that many too.
    /// </summary>
    public GameObject[] m_goSkill;
    public UISprite[] CooldownSprites;
    public UILabel[] CoolDownLabels;
    public GameObject[] m_CDEffect;
    public GameObject[] m_ShadowSprites;

    /// <summary>
    /// One entry per slot in slot order, null for empty slots.
    /// </summary>
    private List<SkillCooldown> SkillCd = new List<SkillCooldown>();

    public override void Awake()
    {
        Start();
        OnEnable();
    }


    private void Start()
    {
        InitSkill();
    }

    public override void Update()
    {
        for (int i = 0; i < SkillCd.Count; ++i)
        {
            SkillCooldown skillCd = SkillCd[i];
            if (skillCd == null)
                continue;
            // IsCoolDown is true when the skill is ready and false while its own cooldown or
            // cooldown 0 is running; reading it reloads Reat and the remaining time.
            if (!skillCd.IsCoolDown)
            {
                CooldownSprites[i].fillAmount = skillCd.Reat;
                // Example: a fill of 0.25 rotates the effect by -270 degrees about the z axis.
                m_CDEffect[i].transform.localRotation = Quaternion.AngleAxis(-(1 - CooldownSprites[i].fillAmount) * 360, Vector3.forward);
                UIManager.SetLabel(CoolDownLabels[i], skillCd.GetLeftTimeString());
                // StateChange is raised on creation and on each switch between ready and waiting,
                // so the overlay objects are toggled once per transition, not every frame.
                if (skillCd.StateChange)
                {
                    skillCd.StateChange = false;
                    CooldownSprites[i].gameObject.SetActive(true);
                    m_ShadowSprites[i].SetActive(true);
                    m_CDEffect[i].SetActive(true);
                }
            }
            else
            {
                if (skillCd.StateChange)
                {
                    skillCd.StateChange = false;
                    CooldownSprites[i].gameObject.SetActive(false);
                    m_CDEffect[i].SetActive(false);
                    UIManager.SetLabel(CoolDownLabels[i], "");
                    m_ShadowSprites[i].SetActive(false);
                }
            }
        }
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {

    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitSkill()
    {
        FB_Vehicle vehicleTab = FB_VehicleProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BianShenId);
        // Without a vehicle row, the exit button keeps its prefab state.
        if (vehicleTab != null)
            m_goExit.SetActive(vehicleTab.CanQuit);

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        for (int i = 0; i < m_goSkill.Length; ++i)
        {
            // An id of -1 marks an empty slot; the null entry keeps SkillCd aligned with the
            // arrays.
            if (playerData.OwnSkillInfo[i].SkillId == -1)
            {
                m_goSkill[i].SetActive(false);
                SkillCd.Add(null);
                continue;
            }
            SkillCooldown skillCd = new SkillCooldown(playerData.OwnSkillInfo[i].SkillId);
            SkillCd.Add(skillCd);
            // The slot object is renamed to the skill id.
            m_goSkill[i].name = skillCd.SkillExId.ToString();
            FB_SkillEx skillExTab = FB_SkillExProvider.Instance.GetDataById(skillCd.SkillExId);
            if (skillExTab != null)
            {
                Transform iconTrans = m_goSkill[i].transform.Find("SkillIcon");
                if (iconTrans != null)
                {
                    UIManager.SetSkillIcon(iconTrans.GetComponent<UISprite>(), skillExTab.Icon);
                }
            }
        }
    }

    public void OnClickExit()
    {
        CG_AskCancleBianShen SendInfo = new CG_AskCancleBianShen();
        NetworkSystem.Instance.SendMessage(SendInfo);
    }

    public class SkillCooldown
    {
        private int m_SkillExId;
        private int m_CoolDownId;
        private int m_LeftTime;
        private int m_FullTime;
        /// <summary>
        /// Remaining fraction of the cooldown shown, kept between 0 and 1.
        /// </summary>
        private float m_Reat;
        private bool m_IsCoolDown;
        private bool m_StateChange;
        /// <summary>
        /// Cooldown id 0, checked for every skill after the skill's own cooldown.
        /// </summary>
        private const int ComCdTimeId = 0;

        private CCoolDownData CdData { get { return GameManager.gameManager.PlayerDataPool.CoolDownData; } }

        public int SkillExId
        {
            get { return m_SkillExId; }
            set
            {
                // Setting the id reloads the cooldown id and times, and the skill starts as ready
                // with StateChange raised. If the table row or cooldown data is missing, only the
                // id changes.
                m_SkillExId = value;
                FB_SkillEx skillExTab = FB_SkillExProvider.Instance.GetDataById(m_SkillExId);
                if (skillExTab == null)
                    return;
                if (CdData == null)
                    return;
                m_CoolDownId = skillExTab.CDTimeId;
                m_LeftTime = CdData.GetCdTimeLeft(m_CoolDownId);
                m_FullTime = CdData.GetCdTime(m_CoolDownId);
                m_Reat = 0;
                m_IsCoolDown = true;
                m_StateChange = true;
            }
        }

        public float Reat
        {
            get { return m_Reat; }
        }

        public bool IsCoolDown
        {
            get
            {
                if (CdData != null)
                {
                    bool isCoolDown = true;
                    // The skill's own times are loaded first. Cooldown 0 is checked only once that
                    // cooldown has ended, and then its times replace them, so the overlay follows
                    // whichever is running.
                    UpdateCdTime(true);
                    if (!CdData.WhetherOutCd(m_CoolDownId))
                    {
                        isCoolDown = false;
                    }
                    else if (!CdData.WhetherOutCd(ComCdTimeId))
                    {
                        isCoolDown = false;
                        UpdateCdTime(false);
                    }
                    if (isCoolDown != m_IsCoolDown)
                    {
                        // Assigning through the setter also raises StateChange.
                        IsCoolDown = isCoolDown;
                    }
                }
                return m_IsCoolDown;
            }
            set
            {
                m_IsCoolDown = value;
                m_StateChange = true;
            }
        }

        public bool StateChange
        {
            get { return m_StateChange; }
            set { m_StateChange = value; }
        }

        public SkillCooldown(int nSkillExId)
        {
            Init(nSkillExId);
        }

        public void Init(int nSkillExId)
        {
            SkillExId = nSkillExId;
        }

        public void UpdateCdTime(bool m_CurSkillCdTime = true)
        {
            if (CdData == null)
                return;
            if (m_CurSkillCdTime)
            {
                m_LeftTime = CdData.GetCdTimeLeft(m_CoolDownId);
                m_FullTime = CdData.GetCdTime(m_CoolDownId);
            }
            else
            {
                m_LeftTime = CdData.GetCdTimeLeft(ComCdTimeId);
                m_FullTime = CdData.GetCdTime(ComCdTimeId);
            }
            // A full time of zero or less gives 0 instead of dividing by it.
            if (m_FullTime <= 0)
            {
                m_Reat = 0;
                return;
            }
            // Example: 1500 left of 6000 gives 0.25; the clamps keep the result within 0 to 1.
            m_Reat = (float)m_LeftTime / (float)m_FullTime;
            if (m_Reat > 1)
                m_Reat = 1;
            if (m_Reat < 0)
                m_Reat = 0;
        }

        public string GetLeftTimeString()
        {
            // Integer division, then plus one: 1500 gives "2", 999 gives "1" and 2000 gives "3".
            return (m_LeftTime / 1000 + 1).ToString();
        }
    }
}

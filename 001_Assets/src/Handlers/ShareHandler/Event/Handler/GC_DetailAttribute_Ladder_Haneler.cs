/*
 * Fills the single shared OtherPlayerData record from a GC_DetailAttribute_Ladder message and then
 * opens a window to show it. The record is cleaned first. Each field is then copied only when the
 * message marks it as present, so a field left out of a reply keeps what CleanUp set rather than a
 * value from an earlier player. Equipment goes through FillOtherEquips instead of a plain copy.
 * Once every field is written, the record's Guid is compared with the main player's GUID to choose
 * between the diamond window and the other-player window.
 */
using Games.GlobalDefine;
using Games.LogicObj;
using Shark;
using System;
using UnityEngine;

namespace Shark {
    public class GC_DetailAttribute_Ladder_Haneler {


        /// <summary>
        /// Runs the whole update in one pass, so all copying finishes before either ShowUI call and
        /// whichever window opens finds the record complete. A message of any other type returns
        /// before CleanUp and leaves the previous record untouched.
        /// </summary>
        public static void Execute(object msg) {
            GC_DetailAttribute_Ladder data = msg as GC_DetailAttribute_Ladder;
            if(data == null) {
                return;
            }
            // CleanUp must come before any copy. Without it, fields the server leaves out would
            // keep the last viewed player's values, and the window would mix two players.
            GameManager.gameManager.OtherPlayerData.CleanUp();
            // Each XSpecified flag tells whether the server set that field. When it is false the
            // copy is skipped and the record keeps whatever CleanUp left there.
            if(data.SexSpecified) {
                GameManager.gameManager.OtherPlayerData.Sex = data.Sex;
            }
            // HpMax down to HXDamageIncPercent are combat figures. They are copied one by one with
            // no range checks, so a zero or negative value is stored exactly as sent.
            if(data.HpMaxSpecified) {
                GameManager.gameManager.OtherPlayerData.HpMax = data.HpMax;
            }
            if(data.PAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.PAttack = data.PAttack;
            }
            if(data.MAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.MAttack = data.MAttack;
            }
            if(data.PMDefenceSpecified) {
                GameManager.gameManager.OtherPlayerData.PMDefence = data.PMDefence;
            }
            if(data.CriticalSpecified) {
                GameManager.gameManager.OtherPlayerData.Critical = data.Critical;
            }
            if(data.HitSpecified) {
                GameManager.gameManager.OtherPlayerData.Hit = data.Hit;
            }
            if(data.MissSpecified) {
                GameManager.gameManager.OtherPlayerData.Miss = data.Miss;
            }
            if(data.AttackSpeedSpecified) {
                GameManager.gameManager.OtherPlayerData.AttackSpeed = data.AttackSpeed;
            }
            if(data.MoveSpeedSpecified) {
                GameManager.gameManager.OtherPlayerData.MoveSpeed = data.MoveSpeed;
            }
            if(data.ElemAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.ElemAttack = data.ElemAttack;
            }
            if(data.ElemDefenceSpecified) {
                GameManager.gameManager.OtherPlayerData.ElemDefence = data.ElemDefence;
            }
            if(data.DamageIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent = data.DamageIncPercent;
            }
            if(data.PMDamageDecPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent = data.PMDamageDecPercent;
            }
            if(data.CritDamIncSpecified) {
                GameManager.gameManager.OtherPlayerData.CritDamInc = data.CritDamInc;
            }
            if(data.CritDamDecSpecified) {
                GameManager.gameManager.OtherPlayerData.CritDamDec = data.CritDamDec;
            }
            if(data.HuiXinHitRateSpecified) {
                GameManager.gameManager.OtherPlayerData.HuiXinHitRate = data.HuiXinHitRate;
            }
            if(data.HXDamageIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.HXDamageIncPercent = data.HXDamageIncPercent;
            }
            // MenPai through TeamMemberCount describe identity and team. Each is copied under its
            // own flag, so a message may carry a name without a level, or the reverse.
            if(data.MenPaiSpecified) {
                GameManager.gameManager.OtherPlayerData.MenPai = data.MenPai;
            }
            // The message's UserName field is stored in the record's Name member.
            if(data.UserNameSpecified) {
                GameManager.gameManager.OtherPlayerData.Name = data.UserName;
            }
            if(data.LevelSpecified) {
                GameManager.gameManager.OtherPlayerData.Level = data.Level;
            }
            if(data.HuaShenLevelSpecified) {
                GameManager.gameManager.OtherPlayerData.HuaShenLevel = data.HuaShenLevel;
            }
            // ObjId and Guid identify the viewed player. Guid is the value compared later to pick
            // a window, so when it is not sent that choice depends on what CleanUp left.
            if(data.ObjIdSpecified) {
                GameManager.gameManager.OtherPlayerData.ObjId = data.ObjId;
            }
            if(data.GuidSpecified) {
                GameManager.gameManager.OtherPlayerData.Guid = data.Guid;
            }
            if(data.TeamIdSpecified) {
                GameManager.gameManager.OtherPlayerData.TeamId = data.TeamId;
            }
            if(data.TeamMemberCountSpecified) {
                GameManager.gameManager.OtherPlayerData.TeamMemberCount = data.TeamMemberCount;
            }
            if(data.CurrentTitleSpecified) {
                GameManager.gameManager.OtherPlayerData.CurrentTitle = data.CurrentTitle;
            }
            // AvatarColorChange is guarded by its flag, but the color list assigned just below is
            // not.
            if(data.AvatarColorChangeSpecified) {
                GameManager.gameManager.OtherPlayerData.AvatarColorChange = data.AvatarColorChange;
            }
            // Assigned with no presence check, so the list reference from this message replaces
            // the record's value on every call, whatever it holds.
            GameManager.gameManager.OtherPlayerData.AvatarColorInfos = data.AvatarColorInfo;
            if(data.GuildNameSpecified) {
                GameManager.gameManager.OtherPlayerData.GuildName = data.GuildName;
            }
            // The message's GuildPosition is stored in the record member spelled GuildPostition.
            if(data.GuildPositionSpecified) {
                GameManager.gameManager.OtherPlayerData.GuildPostition = data.GuildPosition;
            }
            if(data.ClothModelIdSpecified) {
                GameManager.gameManager.OtherPlayerData.ClothModelId = data.ClothModelId;
            }
            if(data.WeaponModelIdSpecified) {
                GameManager.gameManager.OtherPlayerData.WeaponModelId = data.WeaponModelId;
            }
            // BigLevel, SmallLevel and ChangeJobLevel are three separate fields, each copied under
            // its own flag.
            if(data.BigLevelSpecified) {
                GameManager.gameManager.OtherPlayerData.BigLevel = data.BigLevel;
            }
            if(data.SmallLevelSpecified) {
                GameManager.gameManager.OtherPlayerData.SmallLevel = data.SmallLevel;
            }
            if(data.ChangeJobLevelSpecified) {
                GameManager.gameManager.OtherPlayerData.ChangeJobLevel = data.ChangeJobLevel;

            }
            if(data.CombatPowerSpecified) {
                GameManager.gameManager.OtherPlayerData.CombatPower = data.CombatPower;
            }
            // Equipment is handed to FillOtherEquips only when the list exists and holds at least
            // one entry. A null or empty list skips the call, and the record keeps the equipment
            // state that CleanUp produced.
            if(data.OtherEquipList != null && data.OtherEquipList.Count > 0) {
                GameManager.gameManager.OtherPlayerData.FillOtherEquips(data.OtherEquipList);
            }
            // The remaining fields follow the same flag-then-copy pattern. Their order here has no
            // effect, because each assignment writes a different member of the record.
            if(data.PMAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.PMAttack = data.PMAttack;
            }
            if(data.WingIdSpecified) {
                GameManager.gameManager.OtherPlayerData.WingId = data.WingId;
            }
            if(data.PenetrateSpecified) {
                GameManager.gameManager.OtherPlayerData.Penetrate = data.Penetrate;
            }
            if(data.TenacitySpecified) {
                GameManager.gameManager.OtherPlayerData.Tenacity = data.Tenacity;
            }
            if(data.DamageDecSpecified) {
                GameManager.gameManager.OtherPlayerData.DamageDec = data.DamageDec;
            }
            if(data.DamageIncSpecified) {
                GameManager.gameManager.OtherPlayerData.DamageInc = data.DamageInc;
            }
            if(data.ShanBiLvSpecified) {
                GameManager.gameManager.OtherPlayerData.ShanBiLv = data.ShanBiLv;
            }
            // DamageIncPercent1 to DamageIncPercent8 are eight independent fields, each with its
            // own flag, so a message may set some of them and not others.
            if(data.DamageIncPercent1Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent1 = data.DamageIncPercent1;
            }
            if(data.DamageIncPercent2Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent2 = data.DamageIncPercent2;
            }
            if(data.DamageIncPercent3Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent3 = data.DamageIncPercent3;
            }
            if(data.DamageIncPercent4Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent4 = data.DamageIncPercent4;
            }
            if(data.DamageIncPercent5Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent5 = data.DamageIncPercent5;
            }
            if(data.DamageIncPercent6Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent6 = data.DamageIncPercent6;
            }
            if(data.DamageIncPercent7Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent7 = data.DamageIncPercent7;
            }
            if(data.DamageIncPercent8Specified) {
                GameManager.gameManager.OtherPlayerData.DamageIncPercent8 = data.DamageIncPercent8;
            }
            // PMDamageDecPercent has seven numbered fields, 1 to 7, each copied under its own
            // flag.
            if(data.PMDamageDecPercent1Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent1 = data.PMDamageDecPercent1;
            }
            if(data.PMDamageDecPercent2Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent2 = data.PMDamageDecPercent2;
            }
            if(data.PMDamageDecPercent3Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent3 = data.PMDamageDecPercent3;
            }
            if(data.PMDamageDecPercent4Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent4 = data.PMDamageDecPercent4;
            }
            if(data.PMDamageDecPercent5Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent5 = data.PMDamageDecPercent5;
            }
            if(data.PMDamageDecPercent6Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent6 = data.PMDamageDecPercent6;
            }
            if(data.PMDamageDecPercent7Specified) {
                GameManager.gameManager.OtherPlayerData.PMDamageDecPercent7 = data.PMDamageDecPercent7;
            }
            // Block and penetration percentages are copied the same way. BlockIncPerent keeps that
            // spelling on both the message and the record.
            if(data.BlockPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.BlockPercent = data.BlockPercent;
            }
            if(data.BlockIncPerentSpecified) {
                GameManager.gameManager.OtherPlayerData.BlockIncPerent = data.BlockIncPerent;
            }
            if(data.BlockDecPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.BlockDecPercent = data.BlockDecPercent;
            }
            if(data.PenetrationPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.PenetrationPercent = data.PenetrationPercent;
            }
            // The message's ActivityAvatarId field is stored in the record's ActivityAvatarID
            // member.
            if(data.ActivityAvatarIdSpecified) {
                GameManager.gameManager.OtherPlayerData.ActivityAvatarID = data.ActivityAvatarId;
            }
            if(data.NormalBattleHealingSpecified) {
                GameManager.gameManager.OtherPlayerData.NormalBattleHealing = data.NormalBattleHealing;
            }
            if(data.SkillDamageDelPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.SkillDamageDelPercent = data.SkillDamageDelPercent;
            }
            if(data.DeCriticalSpecified) {
                GameManager.gameManager.OtherPlayerData.DeCritical = data.DeCritical;
            }
            if(data.SkillDamageIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.SkillDamageIncPercent = data.SkillDamageIncPercent;
            }
            if(data.AttackRecoverHpSpecified) {
                GameManager.gameManager.OtherPlayerData.AttackRecoverHp = data.AttackRecoverHp;
            }
            // PartnerName is copied as a string. When its flag is false, the record keeps the
            // value CleanUp left.
            if(data.PartnerNameSpecified) {
                GameManager.gameManager.OtherPlayerData.PartnerName = data.PartnerName;
            }
            // XuanMing, ChunYang and WuJi each arrive as an attack and defence pair, with every
            // member under its own flag.
            if(data.XuanMingAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.XuanMingAttack = data.XuanMingAttack;
            }
            if(data.XuanMingDefenceSpecified) {
                GameManager.gameManager.OtherPlayerData.XuanMingDefence = data.XuanMingDefence;
            }
            if(data.ChunYangAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.ChunYangAttack = data.ChunYangAttack;
            }
            if(data.ChunYangDefenceSpecified) {
                GameManager.gameManager.OtherPlayerData.ChunYangDefence = data.ChunYangDefence;
            }
            if(data.WuJiAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.WuJiAttack = data.WuJiAttack;
            }
            if(data.WuJiDefenceSpecified) {
                GameManager.gameManager.OtherPlayerData.WuJiDefence = data.WuJiDefence;
            }
            if(data.HeadPeiShiIdSpecified) {
                GameManager.gameManager.OtherPlayerData.HeadPeiShiId = data.HeadPeiShiId;
            }
            if(data.XingHunSelectIdSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHunSelectId = data.XingHunSelectId;
            }
            // BasePMDefence is a separate member from the PMDefence copied earlier, and each has
            // its own flag.
            if(data.BasePMDefenceSpecified) {
                GameManager.gameManager.OtherPlayerData.BasePMDefence = data.BasePMDefence;
            }
            if(data.RealmSuppressPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.RealmSuppressPercent = data.RealmSuppressPercent;
            }
            if(data.RealmResistPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.RealmResistPercent = data.RealmResistPercent;
            }
            if(data.PVPDamageIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.PVPDamageIncPercent = data.PVPDamageIncPercent;
            }
            if(data.PVPDamageDecPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.PVPDamageDecPercent = data.PVPDamageDecPercent;
            }
            // The message's KneadFaceFinalData field is stored in the record's KneadFaceData
            // member.
            if(data.KneadFaceFinalDataSpecified) {
                GameManager.gameManager.OtherPlayerData.KneadFaceData = data.KneadFaceFinalData;
            }
            // XingHuo, XingHui and XingHun each have attack, defense and IncPercent values. The
            // three attack and defense pairs come first, then the three IncPercent fields.
            if(data.XingHuoAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHuoAttack = data.XingHuoAttack;
            }
            if(data.XingHuoDefenseSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHuoDefense = data.XingHuoDefense;
            }
            if(data.XingHuiAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHuiAttack = data.XingHuiAttack;
            }
            if(data.XingHuiDefenseSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHuiDefense = data.XingHuiDefense;
            }
            if(data.XingHunAttackSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHunAttack = data.XingHunAttack;
            }
            if(data.XingHunDefenseSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHunDefense = data.XingHunDefense;
            }
            if(data.XingHuoIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHuoIncPercent = data.XingHuoIncPercent;
            }
            if(data.XingHuiIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHuiIncPercent = data.XingHuiIncPercent;
            }
            if(data.XingHunIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.XingHunIncPercent = data.XingHunIncPercent;
            }
            // Six Gold groups (Electric, Forst, Snow, Ice, Fire, Thunder) each send an attack and
            // a defence value, twelve flagged copies in all.
            if(data.GoldAttackElectricSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldAttackElectric = data.GoldAttackElectric;
            }
            if(data.GoldDefenceElectricSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldDefenceElectric = data.GoldDefenceElectric;
            }
            if(data.GoldAttackForstSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldAttackForst = data.GoldAttackForst;
            }
            if(data.GoldDefenceForstSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldDefenceForst = data.GoldDefenceForst;
            }
            if(data.GoldAttackSnowSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldAttackSnow = data.GoldAttackSnow;
            }
            if(data.GoldDefenceSnowSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldDefenceSnow = data.GoldDefenceSnow;
            }
            if(data.GoldAttackIceSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldAttackIce = data.GoldAttackIce;
            }
            if(data.GoldDefenceIceSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldDefenceIce = data.GoldDefenceIce;
            }
            if(data.GoldAttackFireSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldAttackFire = data.GoldAttackFire;
            }
            if(data.GoldDefenceFireSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldDefenceFire = data.GoldDefenceFire;
            }
            if(data.GoldAttackThunderSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldAttackThunder = data.GoldAttackThunder;
            }
            if(data.GoldDefenceThunderSpecified) {
                GameManager.gameManager.OtherPlayerData.GoldDefenceThunder = data.GoldDefenceThunder;
            }
            // The HuiXin, ShenYu and ShenJi percentage fields close the list, again with one flag
            // per field.
            if(data.HuiXinHitDecRateSpecified) {
                GameManager.gameManager.OtherPlayerData.HuiXinHitDecRate = data.HuiXinHitDecRate;
            }
            if(data.HuiXinDamageDecPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.HuiXinDamageDecPercent = data.HuiXinDamageDecPercent;
            }
            if(data.ShenYuHitPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenYuHitPercent = data.ShenYuHitPercent;
            }
            if(data.ShenYuMissPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenYuMissPercent = data.ShenYuMissPercent;
            }
            if(data.ShenYuPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenYuPercent = data.ShenYuPercent;
            }
            if(data.ShenYuIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenYuIncPercent = data.ShenYuIncPercent;
            }
            if(data.ShenJiPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenJiPercent = data.ShenJiPercent;
            }
            if(data.ShenJiDelPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenJiDelPercent = data.ShenJiDelPercent;
            }
            if(data.ShenJiDamIncPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenJiDamIncPercent = data.ShenJiDamIncPercent;
            }
            if(data.ShenJiDamDelPercentSpecified) {
                GameManager.gameManager.OtherPlayerData.ShenJiDamDelPercent = data.ShenJiDamDelPercent;
            }
            // HairId is copied with no flag check, so the message's value always overwrites the
            // record.
            GameManager.gameManager.OtherPlayerData.HairId = data.HairId;
            // Viewing one's own data opens the diamond window instead of the other-player window.
            // The check runs only after every field above has been written.
            if(GameManager.gameManager.OtherPlayerData.Guid == ObjManager.GetInstance().MainPlayer.GUID) {
                // Registers cached info 0 for UI_Diamond before the ShowUI call that opens it.
                UIManager.AddCacheUIInfoToUI((int)EUIID.UI_Diamond, 0);
                // Event_OnDiamondTabSelect with argument 0 is fired inside the callback given to
                // ShowUI, not straight after the call, which ties the tab choice to the window's
                // display step.
                UIManager.ShowUI((int)EUIID.UI_Diamond, (bSync, vParam) => {
                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 0);
                });
            } else {
                // Any other Guid, including one left by CleanUp when the message omits it, opens
                // UI_Another_Player.
                UIManager.ShowUI((int)EUIID.UI_Another_Player);
            }
        }

    }
}

using System;
using System.Text;
using Games.Item;
using GameMain;
using Shark;
using UnityEngine;

public class DropNoticeItem : ComponentBase
{
    public override void Awake()
    {
        this.InitAttribute();
        this.OnEnable();
    }

    private void InitAttribute()
    {
        this.m_BgIcon = base.transform.Find("Bg").gameObject;
        this.m_NoticeLabel = base.transform.Find("Label").GetComponent<UILabel>();
        this.m_Top = base.transform.Find("Top").gameObject;
        EventDelegate.Add(this.m_NoticeLabel.GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.NoticeBtnOnClick));
    }

    public void InitNotice(DropItemNotice vNotice, bool bIsTop, int nIndex)
    {
        this.m_BgIcon.SetActive(nIndex % 2 == 0);
        this.m_Top.SetActive(bIsTop);
        DateTime dateTime = new DateTime(vNotice.Time);
        StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append("[url=0_");
        stringBuilder.Append(vNotice.UserGuid);
        stringBuilder.Append("][");
        stringBuilder.Append(vNotice.UserName);
        stringBuilder.Append("][/url]");
        string userName = stringBuilder.ToString();
        MyStrBuilder.Recycle(stringBuilder);
        this.m_Url1 = userName;
        string name = string.Empty;
        FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(vNotice.SceneId);
        if (dataById != null)
        {
            name = dataById.Name;
        }
        string monsterName = vNotice.MonsterName;
        string itemCount = string.Empty + vNotice.ItemCount;
        string str = string.Empty;
        int nQualityIndex = -1;
        string text = string.Empty;
        ItemTool.GetItemNameAndQuality(vNotice.ItemId, out text, out nQualityIndex);
        if (nQualityIndex < 0 || string.IsNullOrEmpty(text))
        {
            return;
        }
        if (vNotice.DropType == 0)
        {
            StringBuilder stringBuilder2 = MyStrBuilder.Get();
            stringBuilder2.Append("[url=1_");
            stringBuilder2.Append(vNotice.ItemId);
            stringBuilder2.Append("]");
            stringBuilder2.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder2.Append("[");
            stringBuilder2.Append(text);
            stringBuilder2.Append("][/url][FBFFFF]");
            string str2 = stringBuilder2.ToString();
            MyStrBuilder.Recycle(stringBuilder2);
            str = str2;
        }
        else if (vNotice.DropType == 1)
        {
            StringBuilder stringBuilder3 = MyStrBuilder.Get();
            stringBuilder3.Append("[url=2_");
            stringBuilder3.Append(vNotice.FindID);
            stringBuilder3.Append("]");
            stringBuilder3.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder3.Append("[");
            stringBuilder3.Append(text);
            stringBuilder3.Append("][/url][FBFFFF]");
            string str3 = stringBuilder3.ToString();
            MyStrBuilder.Recycle(stringBuilder3);
            str = str3;
        }
        else if (vNotice.DropType == 2)
        {
            StringBuilder stringBuilder4 = MyStrBuilder.Get();
            stringBuilder4.Append("[url=2_");
            stringBuilder4.Append(vNotice.FindID);
            stringBuilder4.Append("]");
            stringBuilder4.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder4.Append("[");
            stringBuilder4.Append(text);
            stringBuilder4.Append("][/url]");
            string str4 = stringBuilder4.ToString();
            MyStrBuilder.Recycle(stringBuilder4);
            str = ChatTool.SetTextColor(ColorManager.UITextColor[0], str4);
        }
        this.m_Url2 = str;
        StringBuilder stringBuilder5 = MyStrBuilder.Get();
        stringBuilder5.Append("[FBFFFF]");
        stringBuilder5.Append(dateTime.ToString("yyyy-MM-dd[00000000]間距[-]HH:mm:ss"));
        stringBuilder5.Append("[00000000]間距[-]");
        if (ItemTool.GetItemClass(vNotice.ItemId) == EItemClass.EIC_Source)
        {
            stringBuilder5.Append(StrDictionary.GetClientDictionaryString(35060, new object[]
            {
                userName,
                name,
                monsterName,
                itemCount,
                str
            }));
        }
        else
        {
            stringBuilder5.Append(StrDictionary.GetClientDictionaryString(35030, new object[]
            {
                userName,
                name,
                monsterName,
                itemCount,
                str
            }));
        }
        string text2 = stringBuilder5.ToString();
        MyStrBuilder.Recycle(stringBuilder5);
        this.m_NoticeLabel.text = text2;
    }

    public void InitNotice_Other(DropItemNotice vNotice, bool bIsTop, int nIndex)
    {
        this.m_BgIcon.SetActive(nIndex % 2 == 0);
        this.m_Top.SetActive(bIsTop);
        DateTime dateTime = new DateTime(vNotice.Time);
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("[FBFFFF]");
        stringBuilder.Append(dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        string arg = stringBuilder.ToString();
        stringBuilder.Clear();
        stringBuilder.Append("[url=3_");
        stringBuilder.Append(vNotice.UserGuid);
        stringBuilder.Append("][");
        stringBuilder.Append(vNotice.UserName);
        stringBuilder.Append("][/url]");
        string url = stringBuilder.ToString();
        this.m_Url1 = url;
        stringBuilder.Clear();
        string name = string.Empty;
        FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(vNotice.SceneId);
        if (dataById != null)
        {
            name = dataById.Name;
        }
        string monsterName = vNotice.MonsterName;
        string itemCount = string.Empty + vNotice.ItemCount;
        string str = string.Empty;
        int nQualityIndex = -1;
        string text = string.Empty;
        ItemTool.GetItemNameAndQuality(vNotice.ItemId, out text, out nQualityIndex);
        if (nQualityIndex < 0 || string.IsNullOrEmpty(text))
        {
            return;
        }
        if (vNotice.DropType == 0)
        {
            stringBuilder.Append("[url=4_");
            stringBuilder.Append(vNotice.ItemId);
            stringBuilder.Append("]");
            stringBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder.Append("[");
            stringBuilder.Append(text);
            stringBuilder.Append("][/url][FBFFFF]");
            str = stringBuilder.ToString();
            stringBuilder.Clear();
        }
        else if (vNotice.DropType == 1)
        {
            stringBuilder.Append("[url=5_");
            stringBuilder.Append(vNotice.FindID);
            stringBuilder.Append("]");
            stringBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder.Append("[");
            stringBuilder.Append(text);
            stringBuilder.Append("][/url][FBFFFF]");
            str = stringBuilder.ToString();
            stringBuilder.Clear();
        }
        else if (vNotice.DropType == 2)
        {
            stringBuilder.Append("[url=5_");
            stringBuilder.Append(vNotice.FindID);
            stringBuilder.Append("]");
            stringBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder.Append("[");
            stringBuilder.Append(text);
            stringBuilder.Append("][/url]");
            str = ChatTool.SetTextColor(ColorManager.UITextColor[0], stringBuilder.ToString());
            stringBuilder.Clear();
        }
        this.m_Url2 = str;
        string text2 = string.Empty;
        if (ItemTool.GetItemClass(vNotice.ItemId) == EItemClass.EIC_Source)
        {
            text2 = StrDictionary.GetClientDictionaryString(35060, new object[]
            {
                url,
                name,
                monsterName,
                itemCount,
                str
            });
        }
        else
        {
            text2 = StrDictionary.GetClientDictionaryString(35030, new object[]
            {
                url,
                name,
                monsterName,
                itemCount,
                str
            });
        }
        stringBuilder.Append(arg);
        stringBuilder.Append(" ");
        stringBuilder.Append(text2);
        this.m_NoticeLabel.text = stringBuilder.ToString();
        stringBuilder.Clear();
    }

    public void NoticeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Vector3 lastWorldPosition = UICamera.lastWorldPosition;
        string urlAtPosition = this.m_NoticeLabel.GetUrlAtPosition(lastWorldPosition);
        Vector3 localPos = Vector3.zero;
        bool bIsLeft = false;
        if (string.IsNullOrEmpty(urlAtPosition))
        {
            return;
        }
        string[] array = urlAtPosition.Split(new char[]
        {
            '_'
        });
        int num = int.Parse(array[0]);
        long num2 = -1L;
        int num3 = -1;
        CItem citem = null;
        switch (num)
        {
            case 0:
                num2 = long.Parse(array[1]);
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == num2)
                {
                    UIManager.AddCacheUIInfoToUI(77, 0);
                    UIManager.ShowUI(77, null);
                }
                else
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url1, out localPos, true);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    CG_CheckOtherPlayerInfo cg_CheckOtherPlayerInfo = new CG_CheckOtherPlayerInfo();
                    cg_CheckOtherPlayerInfo.Guid = num2;
                    cg_CheckOtherPlayerInfo.isRight = true;
                    NetworkSystem.Instance.SendMessage(cg_CheckOtherPlayerInfo);
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                }
                break;
            case 1:
                ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                num3 = int.Parse(array[1]);
                EItemClass itemClass = ItemTool.GetItemClass(num3);
                bIsLeft = (localPos.x <= 0f);
                if (itemClass == EItemClass.EIC_Source)
                {
                    SMDJieYuanItemUnit unit = new SMDJieYuanItemUnit
                    {
                        Id = num3
                    };
                    Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(localPos, bIsLeft, unit, false, false);
                }
                else if (itemClass == EItemClass.EIC_ShenShouEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = num3;
                    Singleton<TipsManager>.Instance.ShowShenShouEquipTips(localPos, bIsLeft, false, false, -1, null);
                }
                else if (itemClass == EItemClass.EIC_WarPetEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = num3;
                    Singleton<TipsManager>.Instance.ShowWarPetEquipTips(localPos, bIsLeft, false, false, -1, false, null);
                }
                else if (itemClass == EItemClass.EIC_ShenWangEquip)
                {
                    FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(num3);
                    if (dataById != null)
                    {
                        SMDShenWangEquip tipZhanJiaEquipItem = new SMDShenWangEquip
                        {
                            TabId = num3,
                            Component = dataById.Component
                        };
                        GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = tipZhanJiaEquipItem;
                        GameManager.gameManager.PlayerDataPool.m_ZhanJiaEquipId = num3;
                        Singleton<TipsManager>.Instance.ShowZhanJiaEquipTips(localPos, bIsLeft, false, false, null, true);
                    }
                    else
                    {
                        Debug.LogErrorFormat("FB_ShenWangZhanJiaEquip id = {0} id null !", new object[]
                        {
                            num3
                        });
                    }
                }
                else
                {
                    citem = new CItem();
                    citem.ItemId = num3;
                    if (citem.GetEquipAttrTab != null)
                    {
                        Singleton<TipsManager>.Instance.ShowCommonEquipTips(localPos, bIsLeft, citem, false, null, false);
                    }
                    else
                    {
                        Singleton<TipsManager>.Instance.ShowCommonItemTips(citem, bIsLeft, localPos, false, false, -1, null);
                    }
                }
                break;
            case 2:
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    CG_DropNotice_Ask cg_DropNotice_Ask = new CG_DropNotice_Ask();
                    cg_DropNotice_Ask.AskType = 1;
                    cg_DropNotice_Ask.EquipGuid = long.Parse(array[1]);
                    NetworkSystem.Instance.SendMessage(cg_DropNotice_Ask);
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                    break;
                }
            case 3:
                num2 = long.Parse(array[1]);
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == num2)
                {
                    UIManager.AddCacheUIInfoToUI(77, 0);
                    UIManager.ShowUI(77, null);
                }
                else
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url1, out localPos, false);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    CG_LookOtherWorldPlayer cg_LookOtherWorldPlayer = new CG_LookOtherWorldPlayer();
                    cg_LookOtherWorldPlayer.Guid = num2;
                    NetworkSystem.Instance.SendMessage(cg_LookOtherWorldPlayer);
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                }
                break;
            case 4:
                ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                bIsLeft = (localPos.x <= 0f);
                num3 = int.Parse(array[1]);
                EItemClass itemClass2 = ItemTool.GetItemClass(num3);
                if (itemClass2 == EItemClass.EIC_Source)
                {
                    SMDJieYuanItemUnit unit2 = new SMDJieYuanItemUnit
                    {
                        Id = num3
                    };
                    Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(localPos, bIsLeft, unit2, false, false);
                }
                else if (itemClass2 == EItemClass.EIC_ShenShouEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = num3;
                    Singleton<TipsManager>.Instance.ShowShenShouEquipTips(localPos, bIsLeft, false, false, -1, null);
                }
                else if (itemClass2 == EItemClass.EIC_WarPetEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = num3;
                    Singleton<TipsManager>.Instance.ShowWarPetEquipTips(localPos, bIsLeft, false, false, -1, false, null);
                }
                else
                {
                    citem = new CItem();
                    citem.ItemId = num3;
                    if (citem.GetEquipAttrTab != null)
                    {
                        Singleton<TipsManager>.Instance.ShowCommonEquipTips(localPos, bIsLeft, citem, false, null, false);
                    }
                    else
                    {
                        Singleton<TipsManager>.Instance.ShowCommonItemTips(citem, bIsLeft, localPos, false, false, -1, null);
                    }
                }
                break;
            case 5:
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                    CG_WorldDropNotice_Ask cg_WorldDropNotice_Ask = new CG_WorldDropNotice_Ask();
                    cg_WorldDropNotice_Ask.AskType = 1;
                    cg_WorldDropNotice_Ask.EquipGuid = long.Parse(array[1]);
                    NetworkSystem.Instance.SendMessage(cg_WorldDropNotice_Ask);
                    break;
                }
        }
    }

    private Vector2 GetTouchPoint(UIWidget vWidget)
    {
        Vector3 vector = vWidget.transform.worldToLocalMatrix.MultiplyPoint(UICamera.lastHit.point);
        return new Vector2(vector.x + vWidget.transform.position.x, vector.y + vWidget.transform.position.y);
    }

    private GameObject m_BgIcon;

    private UILabel m_NoticeLabel;

    private GameObject m_Top;

    private string m_Url1;

    private string m_Url2;
}

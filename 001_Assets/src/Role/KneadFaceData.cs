/*
 * Holds the face-editor choices and the number of options for each face part. The per-part counts
 * are rebuilt from the data tables, keeping only rows that match the current MenPai and Sex. They
 * come either from the player's attributes in SetDefaultLimitCount or from a creation preset when
 * CurCreatePlayerId is set, and GetCount hands them to the panel. Chosen options are stored as
 * table ids: the option number plus an offset of MenPai*100 + (Sex-1)*100, which the matching
 * Value getters subtract again. A list of final face data, one per listed character, lets
 * ChangeRoleFaceMesh swap the active face data by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Random = UnityEngine.Random;

public class KneadFaceData
{
    /// <summary>
    /// Starts at -1 until SetDefaultLimitCount or the CurCreatePlayerId setter fills it; it feeds
    /// the id offset used by every part setter and Value getter below.
    /// </summary>
    private int m_MenPai;
    private int m_CurCreatePlayerId;
    /// <summary>
    /// These part fields hold full table ids, offset included, not option numbers, and start at -1
    /// when nothing has been chosen.
    /// </summary>
    private int m_LipId;
    private int m_HairId;
    private int m_EyeBrowId;
    private int m_TattoId;
    private int m_PupilColor;
    private int m_EyeId;
    
    /// <summary>
    /// Unlike the other parts, this keeps the raw option number, and m_FacePrefabId keeps the
    /// matching table id. The constructor does not set it, so it starts at 0.
    /// </summary>
    private int m_PrefabValue;
    private int m_FacePrefabId;

    private Mesh m_Mesh;

    public bool m_LoginScene = true;
    public bool m_ShowKneadFaceModel;                              //是否显示编辑界面模型
    //是否捏脸中
    public bool m_IsKneadFace = false;
    
    /// <summary>
    /// Number of options per part for the current MenPai and Sex. SetDefaultLimitCount and the
    /// CurCreatePlayerId setter zero and recount them, and GetCount is the only reader.
    /// </summary>
    private int m_KneadFacePrefabCount;
    private int m_KneadFaceHairCount;
    private int m_KneadFacePupilColorCount;
    private int m_KneadFaceBrowCount;
    private int m_KneadFaceLipCount;
    private int m_KneadFaceEyeCount;
    private int m_KneadFaceTattoCount;


    /// <summary>
    /// One final face data entry per character passed to SetKneadFaceMeshList, in the same order,
    /// so ChangeRoleFaceMesh can address it by list index.
    /// </summary>
    private List<SMDKneadFaceFinalData> m_KneadFaceMeshList = new List<SMDKneadFaceFinalData>();



    /// <summary>
    /// Face data currently in use; CreateMainPlayer, ChangeMeshData and ChangeRoleFaceMesh only
    /// replace this reference.
    /// </summary>
    public SMDKneadFaceFinalData m_KneadfaceFinalData;
    public List<int> m_FaceValue;

    public KneadFaceData()
    {
        m_ShowKneadFaceModel = false;
        m_LoginScene = true;
        m_IsKneadFace = false;

        m_KneadFaceMeshList = new List<SMDKneadFaceFinalData>(); //client
        m_FaceValue = new List<int>();

        
        m_KneadFacePrefabCount = 0;
        m_KneadFaceHairCount = 0;
        m_KneadFacePupilColorCount = 0;
        m_KneadFaceBrowCount = 0;
        m_KneadFaceLipCount = 0;
        m_KneadFaceEyeCount = 0;
        m_KneadFaceTattoCount = 0;
        
        m_MenPai = -1;
        m_CurCreatePlayerId = -1;
        
        m_LipId = -1;
        m_HairId = -1;
        m_EyeBrowId = -1;
        m_TattoId = -1;
        m_PupilColor = -1;
        m_EyeId = -1;
        
        m_Mesh = null;
    }

    public int MenPai
    {
        get { return m_MenPai; }
    }

    /// <summary>
    /// Recounts options for the MenPai stored in the player attributes and the player's Sex. If
    /// that MenPai is below 0, the counts keep their previous values, which are all 0 right after
    /// construction.
    /// </summary>
    public void SetDefaultLimitCount()
    {
        m_MenPai = GameManager.Instance.PlayerDataPool.AttrData.MenPai;
        
        if (m_MenPai > -1)
        {
            m_KneadFacePrefabCount = 0;
            m_KneadFaceHairCount = 0;
            m_KneadFacePupilColorCount = 0;
            m_KneadFaceBrowCount = 0;
            m_KneadFaceLipCount = 0;
            m_KneadFaceEyeCount = 0;
            m_KneadFaceTattoCount = 0;
                
            // Hair and pupil colour both come from the clothing table. A row counts toward hair
            // when HairModelId is above -1 and toward pupil colour when PupilColor is above -1, so
            // one row can add to both or to neither.
            List<FB_KneadFaceOClothing> listData = FB_KneadFaceOClothingProvider.Instance.ListData;
            for (int i = 0; i < listData.Count; i++)
            {
                if (listData[i].MenPai == m_MenPai && listData[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                {
                    if (listData[i].HairModelId > -1)
                    {
                        m_KneadFaceHairCount++;
                    }

                    if (listData[i].PupilColor > -1)
                    {
                        m_KneadFacePupilColorCount++;
                    }
                }
            }

            // The remaining tables count every row matching MenPai and Sex, with no further field
            // check.
            List<FB_KneadFaceOfEyeBrow> listEyeBrowData = FB_KneadFaceOfEyeBrowProvider.Instance.ListData;
            for (int i = 0; i < listEyeBrowData.Count; i++)
            {
                if (listEyeBrowData[i].MenPai == m_MenPai &&
                    listEyeBrowData[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                {
                    m_KneadFaceBrowCount++;
                }
            }
            
            List<FB_KneadFaceOfPrefab> kneadFaceOfPrefab = FB_KneadFaceOfPrefabProvider.Instance.ListData;
            for (int i = 0; i < kneadFaceOfPrefab.Count; i++)
            {
                if (kneadFaceOfPrefab[i].MenPai == m_MenPai && kneadFaceOfPrefab[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                {
                    m_KneadFacePrefabCount++;
                }
            }


            List<FB_KneadFaceOfTatto> kneadFaceOfTatto = FB_KneadFaceOfTattoProvider.Instance.ListData;
            for (int i = 0; i < kneadFaceOfTatto.Count; i++)
            {
                if (kneadFaceOfTatto[i].MenPai == m_MenPai && kneadFaceOfTatto[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                {
                    m_KneadFaceTattoCount++;
                }
            }
            
            
            List<FB_KneadFaceOfEye> kneadFaceOfEye = FB_KneadFaceOfEyeProvider.Instance.ListData;
            for (int i = 0; i < kneadFaceOfEye.Count; i++)
            {
                if (kneadFaceOfEye[i].MenPai == m_MenPai && kneadFaceOfEye[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                {
                    m_KneadFaceEyeCount++;
                }
            }
            
            
            List<FB_KneadFaceOfLip> kneadFaceOfLip = FB_KneadFaceOfLipProvider.Instance.ListData;
            for (int i = 0; i < kneadFaceOfLip.Count; i++)
            {
                if (kneadFaceOfLip[i].MenPai == m_MenPai && kneadFaceOfLip[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                {
                    m_KneadFaceLipCount++;
                }
            }
        }
    }
  

    /// <summary>
    /// Setting a creation preset id writes the preset's Sex into the player attributes, takes its
    /// MenPai, then recounts with the same loops as SetDefaultLimitCount. If the id has no table
    /// row, only the id is stored, and MenPai, Sex and the counts stay as they were.
    /// </summary>
    public int CurCreatePlayerId
    {
        get { return m_CurCreatePlayerId; }
        set
        {
            m_CurCreatePlayerId = value;
            FB_CreatePlayer cp = FB_CreatePlayerProvider.Instance.GetDataById(m_CurCreatePlayerId);
            if (cp != null)
            {
                GameManager.gameManager.PlayerDataPool.AttrData.Sex = cp.Sex;
                m_MenPai = cp.MenPai;

                m_KneadFacePrefabCount = 0;
                m_KneadFaceHairCount = 0;
                m_KneadFacePupilColorCount = 0;
                m_KneadFaceBrowCount = 0;
                m_KneadFaceLipCount = 0;
                m_KneadFaceEyeCount = 0;
                m_KneadFaceTattoCount = 0;
                
                List<FB_KneadFaceOClothing> listData = FB_KneadFaceOClothingProvider.Instance.ListData;
                for (int i = 0; i < listData.Count; i++)
                {
                    if (listData[i].MenPai == m_MenPai && listData[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                    {
                        if (listData[i].HairModelId > -1)
                        {
                            m_KneadFaceHairCount++;
                        }

                        if (listData[i].PupilColor > -1)
                        {
                            m_KneadFacePupilColorCount++;
                        }
                    }
                }

                List<FB_KneadFaceOfEyeBrow> listEyeBrowData = FB_KneadFaceOfEyeBrowProvider.Instance.ListData;
                for (int i = 0; i < listEyeBrowData.Count; i++)
                {
                    if (listEyeBrowData[i].MenPai == m_MenPai &&
                        listEyeBrowData[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                    {
                        m_KneadFaceBrowCount++;
                    }
                }

                List<FB_KneadFaceOfPrefab> kneadFaceOfPrefab = FB_KneadFaceOfPrefabProvider.Instance.ListData;
                for (int i = 0; i < kneadFaceOfPrefab.Count; i++)
                {
                    if (kneadFaceOfPrefab[i].MenPai == m_MenPai &&
                        kneadFaceOfPrefab[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                    {
                        m_KneadFacePrefabCount++;
                    }
                }

                List<FB_KneadFaceOfTatto> kneadFaceOfTatto = FB_KneadFaceOfTattoProvider.Instance.ListData;
                for (int i = 0; i < kneadFaceOfTatto.Count; i++)
                {
                    if (kneadFaceOfTatto[i].MenPai == m_MenPai &&
                        kneadFaceOfTatto[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                    {
                        m_KneadFaceTattoCount++;
                    }
                }

                List<FB_KneadFaceOfEye> kneadFaceOfEye = FB_KneadFaceOfEyeProvider.Instance.ListData;
                for (int i = 0; i < kneadFaceOfEye.Count; i++)
                {
                    if (kneadFaceOfEye[i].MenPai == m_MenPai &&
                        kneadFaceOfEye[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                    {
                        m_KneadFaceEyeCount++;
                    }
                }

                List<FB_KneadFaceOfLip> kneadFaceOfLip = FB_KneadFaceOfLipProvider.Instance.ListData;
                for (int i = 0; i < kneadFaceOfLip.Count; i++)
                {
                    if (kneadFaceOfLip[i].MenPai == m_MenPai &&
                        kneadFaceOfLip[i].Sex == GameManager.Instance.PlayerDataPool.AttrData.Sex)
                    {
                        m_KneadFaceLipCount++;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// The setter takes an option number and stores the table id: with MenPai 2 and Sex 2, value 5
    /// gives 2*100 + 1*100 + 5 = 305. The getter returns that full id.
    /// </summary>
    public int LipId
    {
        get { return m_LipId; }
        set
        {
            m_LipId = m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100 + value;
        }
    }
    
    /// <summary>
    /// Turns the stored id back into the option number by removing the offset, worked out from the
    /// MenPai and Sex current at read time. So 305 gives 5 only while they are still 2 and 2; after
    /// MenPai becomes 1 the offset is 200 and the result is 105.
    /// </summary>
    public int LipValue
    {
        get { return m_LipId - (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100); }
    }
    
    /// <summary>
    /// Same encoding as LipId, and HairValue decodes it the same way; the eyebrow, tattoo, pupil
    /// colour and eye pairs below follow the identical pattern.
    /// </summary>
    public int HairId
    {
        get { return m_HairId; }
        set
        {
            m_HairId = m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100 + value;
        }
    }
    
    public int HairValue
    {
        get { return m_HairId - (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100); }
    }
    
    public int EyeBrowId
    {
        get { return m_EyeBrowId; }
        set
        {
            m_EyeBrowId = m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100 + value;
        }
    }
    
    public int EyeBrowValue
    {
        get { return m_EyeBrowId - (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100); }
    }
    
    public int TattoId
    {
        get { return m_TattoId; }
        set
        {
            m_TattoId = m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100 + value;
        }
    }
    
    public int TattoValue
    {
        get { return m_TattoId - (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100); }
    }


    /// <summary>
    /// Holds the pupil colour table id, not a colour; PupilColorValue returns the option number.
    /// </summary>
    public int PupilColor
    {
        get { return m_PupilColor; }
        set
        {
            m_PupilColor = m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100 + value;
        }
    }
    
    public int PupilColorValue
    {
        get { return m_PupilColor - (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100); }
    }
    
    public int EyeId
    {
        get { return m_EyeId; }
        set
        {
            m_EyeId = m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100 + value;
        }
    }
    
    public int EyeValue
    {
        get { return m_EyeId - (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100); }
    }


    /// <summary>
    /// Stores the raw option number and derives the table id into m_FacePrefabId at set time.
    /// GetPrefabTabId therefore keeps the id built from the MenPai and Sex in force when the value
    /// was set, even if they change later.
    /// </summary>
    public int PrefabValue
    {
        get { return m_PrefabValue; }
        set
        {
            m_PrefabValue = value;
            m_FacePrefabId = m_PrefabValue + (m_MenPai*100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100);
        }
    }

    public int GetPrefabTabId()
    {
        return m_FacePrefabId;
    }

    public Mesh Mesh
    {
        get { return m_Mesh; }
    }


    /// <summary>
    /// Write-only: clears the stored list, then copies each unit's KneadFaceFinalData in order, so
    /// indexes match the given list; a null list throws at value.Count.
    /// </summary>
    public List<CharListUnit> SetKneadFaceMeshList
    {
        set
        {
            m_KneadFaceMeshList.Clear();
            for (int i = 0; i < value.Count; i++)
            {
                m_KneadFaceMeshList.Add(value[i].KneadFaceFinalData);
            }
        }
    } 

    public List<SMDKneadFaceFinalData> GetKneadFaceMeshList
    {
        get { return m_KneadFaceMeshList; }
    }



    /// <summary>
    /// 创建主角
    /// </summary>
    public void CreateMainPlayer(SMDKneadFaceFinalData finalData)
    {
        m_KneadfaceFinalData = finalData;
    }

    /// <summary>
    /// 换装
    /// </summary>
    /// <param name="finalData"></param>
    public void ChangeMeshData(SMDKneadFaceFinalData finalData)
    {
        m_KneadfaceFinalData = finalData;
    }

    /// <summary>
    /// 选择了角色 更新编辑器数据
    /// </summary>
    /// <param name="index"></param>
    public void ChangeRoleFaceMesh(int index)
    {
        // Indexes outside the list are ignored and the current face data stays; a valid index goes
        // through ChangeMeshData.
        if (index < m_KneadFaceMeshList.Count && index >= 0)
        {
            ChangeMeshData(m_KneadFaceMeshList[index]);
        }
    }

    /// <summary>
    /// 获取捏脸总个数
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetCount(KneadFaceDataType type, int index)
    {
        //脸型
        if (type == KneadFaceDataType.Prefab && index == 0)
        {
            return m_KneadFacePrefabCount;
        }

        if (type == KneadFaceDataType.Hair && index == 0)
        {
            return m_KneadFaceHairCount;
        }

        
        // For MakeUp the index picks a sub-part in tab order, 0 to 4; Prefab and Hair answer only
        // for index 0.
        if (type == KneadFaceDataType.MakeUp)
        {
            //瞳孔色
            if (index == 0)
            {
                return m_KneadFacePupilColorCount;
            }

            //美瞳
            if (index == 1)
            {
                return m_KneadFaceEyeCount;
            }

            //眉形
            if (index == 2)
            {
                return m_KneadFaceBrowCount;
            }

            //嘴唇
            if (index == 3)
            {
                return m_KneadFaceLipCount;
            }

            //纹身
            if (index == 4)
            {
                return m_KneadFaceTattoCount;
            }
        }
        
        // Reached for any other type, for Prefab or Hair with a non-zero index, and for MakeUp
        // with an index outside 0 to 4.
        return 0;
    }
}

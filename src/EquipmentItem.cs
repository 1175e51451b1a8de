/*
 * Icon cell for one equipment. It loads the texture, shows either a fragment marker or the level,
 * and shows an evolve rank taken from the data id. Set(EquipmentInfo) stores Info, copies its ID
 * into m_ID, and refreshes icon, level and evolve in that order. Set(int) first builds a new
 * EquipmentInfo from the id. SetInfo refreshes level and evolve but keeps the current icon
 * texture.
 */
using UnityEngine;
using System;

public class EquipmentItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_EquipmentIcon;

    [SerializeField]
    private NGUILabel m_LevelLab;

    [SerializeField]
    private NGUILabel m_EvolveLab;

    [SerializeField]
    private GameObject m_EvolveZero;

    [SerializeField]
    private GameObject m_FragmentObj;

    [SerializeField]
    private GameObject m_LevelObj;

    [SerializeField]
    private GameObject m_EvoloveObj;

    public int m_ID;

    public EquipmentInfo Info { get; private set; }

    void Start()
    {
        
    }
    

    public void Set(EquipmentInfo _EquipmentInfo)
    {
        Info = _EquipmentInfo;
        m_ID = Info.ID;
        Init();
    }

    public void Set(int _ID)
    {
        Set(new EquipmentInfo(_ID));
    }

    /// <summary>
    /// Init
    /// </summary>
    void Init()
    {
        InitLoadIcon();
        InitLevel();
        InitEvolve();
    }

    void InitCanEvolove()
    {
        NGUITools.SetActive(m_EvoloveObj, Info.CanEvolve);

    }

    void InitLevel()
    {
        // Cleared first so that fragments and level 0 both end up with a blank level label.
        m_LevelLab.text = string.Empty;
        //碎片
        if (Info.IsFragment)
        {
            NGUITools.SetActive(m_FragmentObj, true);
            // The level object is optional and null-checked. The other objects are used without a
            // check.
            if (m_LevelObj != null)
            {
                m_LevelObj.SetActive(false);
            }
        }
        else
        {
            NGUITools.SetActive(m_FragmentObj, false);
            if (Info.Level != 0)
            {
                m_LevelLab.text = Info.Level.ToString();
            }
            if (m_LevelObj != null)
            {
                m_LevelObj.SetActive(true);
            }
        }
    }

    void InitEvolve()
    {
        EquipmentData _Data = Info.Data;
        // The rank is the last decimal digit of DataID, so 30412 gives 2. Rank 0 shows the zero
        // marker with empty text.
        int _Rank = Info.DataID % 10;

        if (_Rank == 0)
        {
            m_EvolveZero.SetActive(true);
            m_EvolveLab.text = string.Empty;
        }
        else
        {
            m_EvolveZero.SetActive(false);
            m_EvolveLab.text = _Rank.ToString();
        }

        InitCanEvolove();

    }

    void InitLoadIcon()
    {
        LoadEquipmentIcon(Info, m_EquipmentIcon);
    }

    /// <summary>
    /// Static so that other views can load an equipment texture by its bundle name without an
    /// EquipmentItem.
    /// </summary>
    public static void LoadEquipmentIcon(EquipmentInfo pEquipmentInfo, NGUITexture pEquipmentIcon)
    {
        EquipmentData _Data = pEquipmentInfo.Data;
        string _BundleName = _Data.BundleName;
        ResourceManager.LoadTexture(pEquipmentIcon, _BundleName, true);
    }
    /// <summary>
    /// 灰度
    /// </summary>
    public void MakeDesaturate()
    {
        // Covers this object and its active children; inactive children are not returned and keep
        // their shader.
        NGUITexture[] textures = this.transform.GetComponentsInChildren<NGUITexture>();

        foreach (NGUITexture tex in textures)
        {
            tex.shader = Shader.Find("Unlit/Transparent Colored Desaturate");
        }
    }

    public bool EqualsIcon(EquipmentInfo _EquipmentInfo)
    {
        // Matches on ID only, regardless of level or other state.
        return _EquipmentInfo.ID.Equals(Info.ID);
    }

    public void SetInfo(EquipmentInfo eEquipmentInfo)
    {
        Info = eEquipmentInfo;
        m_ID = Info.ID;
        InitLevel();
        InitEvolve();
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a card's 3D model in a menu. SetUIModel asks ResourceManager to load it; the loader calls
/// AddRef for the bundle it keeps in use and InitModel with the new model. The bundles are
/// released when the model is emptied or this object goes.
/// </summary>
public class ModelUI : MonoBehaviour
{
    /// <summary>
    /// Where the model is placed; this object when unset.
    /// </summary>
    [SerializeField]
    private Transform m_Holder;

    private Transform m_Model;

    private int m_CardID = 0;

    private List<ResourceManager.BundleKey> m_Refs = new List<ResourceManager.BundleKey>();

    void OnDestroy()
    {
        MakeEmpty();
    }

    public void SetUIModel(int pCardID)
    {
        if (pCardID == m_CardID && m_Model != null)
        {
            return;
        }
        MakeEmpty();
        if (!DataManager.Instance.CardData.ContainsKey(pCardID))
        {
            return;
        }
        m_CardID = pCardID;
        ResourceManager.LoadModelInMain(DataManager.Instance.CardData[pCardID].ModelID, this);
    }

    public void MakeEmpty()
    {
        m_CardID = 0;
        if (m_Model != null)
        {
            Destroy(m_Model.gameObject);
            m_Model = null;
        }
        foreach (ResourceManager.BundleKey key in m_Refs)
        {
            ResourceManager.RefDecrease(key.name, key.type);
        }
        m_Refs.Clear();
    }

    public void AddRef(string pBundleName, ResourceManager.ResType pType)
    {
        ResourceManager.RefIncrease(pBundleName, pType);
        m_Refs.Add(new ResourceManager.BundleKey(pBundleName, pType));
    }

    /// <summary>
    /// A model that arrives after MakeEmpty is dropped; one that arrives after the card changed
    /// again replaces the one shown.
    /// </summary>
    public void InitModel(Transform pModel)
    {
        if (m_CardID == 0)
        {
            Destroy(pModel.gameObject);
            return;
        }
        if (m_Model != null)
        {
            Destroy(m_Model.gameObject);
        }
        m_Model = pModel;
        m_Model.parent = m_Holder != null ? m_Holder : transform;
        m_Model.localPosition = Vector3.zero;
        m_Model.localRotation = Quaternion.identity;
        m_Model.localScale = Vector3.one;
    }
}

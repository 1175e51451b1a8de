/*
 * Set stores an ID and starts a coroutine that, one frame later, adds a child built from the
 * prefab under the holder and passes the ID to that child's CardItem. Each call to Set adds one
 * more child.
 */
using UnityEngine;
using System.Collections;

public class CardShaderItem : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Holder;
    [SerializeField]
    private GameObject m_Prefab;
    [SerializeField]
    private NGUISlider m_Silder;

    [SerializeField]
    private int m_ID;
    void Start()
    {

    }

    public void Set(int iID)
    {
        m_ID = iID;
        // Because of the one-frame wait, the child does not exist yet when Set returns.
        StartCoroutine(CreateItem());
    }

    void InitNum()
    {
        m_Silder.sliderValue = 0.5f;
    }

    IEnumerator CreateItem()
    {
        yield return null;
        GameObject tObj = NGUITools.AddChild(m_Holder, m_Prefab);
        tObj.GetComponent<CardItem>().Set(m_ID);
    }
}

/*
 * Shows the result of strengthening one equipment item. Set stores the new and old equipment info,
 * fills the stat-gain view, the name label and the holder, then starts a coroutine that slides the
 * result rows in one after another. Closing comes either from the close button or from the
 * InputManager, which holds ICloseDelegate from Start until OnDestroy. Both paths destroy the
 * dialog by its GameObject name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_StrengthenEquipmentResult : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private EquipmentProInfoAdd m_AddInfo;
    [SerializeField]
    private NGUILabel m_EquipmentName;
    [SerializeField]
    private EquipmentHolder m_SelectHolder;
    [SerializeField]
    private List<NGUITweener> m_ObjectTween;
    [SerializeField]
    private XUIButton m_StopEffectBtn;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIPanel m_Panel;

    EquipmentInfo m_EquipmentInfo;
    EquipmentInfo m_OldEquipmentInfo;
    [SerializeField]
    float strength = 50;
    bool m_ShowEffect = true;

    private void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_StopEffectBtn.AddClickDelegate(StopEffectBtnDelegate);
        // Paired with the UnRegister in OnDestroy so the handler does not outlive the panel.
        InputManager.Instance.Register(ICloseDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    // Use this for initialization
    private void Init()
    {
        m_EquipmentName.text = DataManager.Instance.EquipmentData[m_EquipmentInfo.ID].Name;
        m_SelectHolder.Set(m_EquipmentInfo);
    }

    public void Set(EquipmentInfo pEquipmentInfo, EquipmentInfo oldEquipmentInfo)
    {
        m_EquipmentInfo = pEquipmentInfo;
        m_OldEquipmentInfo = oldEquipmentInfo;
        m_AddInfo.Set(pEquipmentInfo, oldEquipmentInfo);
        Init();
        StartCoroutine(ShowCoroutine());
    }

    private void CloseDelegate(GameObject gObj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        m_ShowEffect = false;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    private void StopEffectBtnDelegate(GameObject gObj)
    {
        m_ShowEffect = false;
    }

    IEnumerator ShowCoroutine()
    {
        // Four empty frames pass before the grid lays out its children.
        yield return null;
        yield return null;

        yield return null;
        yield return null;

        m_Grid.Reposition();

        int idx = 0;

        for (int i = 0; i < m_ObjectTween.Count; i++)
        {
            // The cast requires every entry to be a TweenPosition; any other tweener type throws
            // here.
            TweenPosition t = (TweenPosition)m_ObjectTween[i];
            if (!NGUITools.GetActive(t.gameObject))
                continue;
            // Inactive rows are skipped but keep their index, so row i still sits at y = -i *
            // cellHeight. With a cell height of 40, row 2 slides from (0, -80) to (-1160, -80).
            t.from = new Vector3(0f, -i * m_Grid.cellHeight, -3f);
            t.to = new Vector3(-1160f, -i * m_Grid.cellHeight, -3f);
            t.duration = 0.2f;
            m_ObjectTween[i].Reset();
            m_ObjectTween[i].Play(true);
            // Each row starts 0.2 s after the previous one, the same as its own duration, so the
            // slides follow one another.
            yield return new WaitForSeconds(0.2f);
        }
    }
}

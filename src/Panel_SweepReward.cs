/*
 * Shows sweep rewards one run at a time. Set stores the map ID and starts a coroutine that locks
 * the camera and adds one reward item per run, paired with the matching special reward. Each item
 * is laid out over several frames and the scroll panel springs toward it, and the camera is
 * unlocked at the end. The OK button closes the dialog; the again button closes it and sends a new
 * sweep request for the same map, choosing the single or the super request by m_Type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_SweepReward : MonoBehaviour
{
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    private SweepRewardItem m_PrefabSweep;
    [SerializeField]
    private NGUITable m_Grid;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_Again;
    
    /// <summary>
    /// Zero selects the single sweep request in AgainDelegate; any other value selects the super
    /// sweep.
    /// </summary>
    private int m_Type;
    private int m_MapID;
    private bool m_CameraLocked;

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
        if (m_CameraLocked)
        {
            m_CameraLocked = false;
            CameraTool.Lock(false);
        }
    }

    public void Set(vectorSweepReward RewardList,vectorSweepReward SpecRewardList, int MapID)
    {
        m_MapID = MapID;
        CreateItem(RewardList,SpecRewardList);
    }

    private void Init()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_Again.AddClickDelegate(AgainDelegate);
    }

    private void OkDelegate(GameObject gObj)
    {
        ClosePanel();
    }

    private void CreateItem(vectorSweepReward RewardList,vectorSweepReward SpecRewardList)
    {
        StartCoroutine(PlayAnimationCreateItem(RewardList, SpecRewardList));
    }


    public IEnumerator PlayAnimationCreateItem(vectorSweepReward RewardList,vectorSweepReward SpecRewardList)
    {
        // Camera input stays locked for the whole animation and is released when the
        // coroutine ends or the panel is destroyed.
        CameraTool.Lock(true);
        m_CameraLocked = true;
        yield return null;

        GameObject Pre = null;
        
        int i = 0;
        int imax = RewardList.Count;
        while (i < imax)
        {
            vectorRewardItems tvectorRewardItems = (vectorRewardItems)RewardList[i];
            // Indexed with the same i, so SpecRewardList must have at least as many entries as
            // RewardList.
            vectorRewardItems tvectorRewardItems1 = (vectorRewardItems)SpecRewardList[i];
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabSweep.gameObject);
            SweepRewardItem tSweepRewardItem = tObj.GetComponent<SweepRewardItem>();
            // i + 1 gives each item its 1-based run number.
            tSweepRewardItem.Set(tvectorRewardItems, tvectorRewardItems1, m_MapID, i + 1);

            // The item lays itself out a frame after Set, and the grid two frames after that, so
            // the positions read below are settled.
            yield return null;
            tSweepRewardItem.Reposition();
            yield return null;
            yield return null;
            m_Grid.Reposition();
            // Waits 0.85 s before scrolling to this item and adding the next one.
            yield return new WaitForSeconds(0.85f);

            // Pre stays the first item, so the panel springs to the first item's position minus
            // the current one. With the first item at y = 0 and the third at y = -200, the target
            // is (0, 200) at strength 13.
            if (Pre != null)
            {
                Vector3 PreTran = Pre.transform.localPosition;
                Vector3 NextTran = tObj.transform.localPosition;
                SpringPanel.Begin(m_DragPanel.gameObject,(PreTran-NextTran),13f);
            }
            if (Pre == null)
            {
                Pre = tObj;
            }
            i++;
        }
        m_Grid.Reposition();
        CameraTool.Lock(false);
        m_CameraLocked = false;
    }

    private void AgainDelegate(GameObject gObj)
    {
        // The dialog closes before the request goes out, and ShowWait covers the wait for the
        // reply.
        ClosePanel();
        if (m_Type == 0)
        {
            Purge01();
        }
        else
        {
            Purge10();
        }
    }

    private void Purge01()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SweepMapReq(m_MapID));
    }

    private void Purge10()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SupperSweepMapReq(m_MapID));
    }


    private void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}

using UnityEngine;

/// <summary>
/// Counts down to a server time and, when it is reached, tells MenuObject (onLeftTimeClose) once,
/// so the dialogs that wait on it close.
/// </summary>
public class LeftTimeCloseItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_LeftTimeLabel;

    private long m_EndTime;

    private bool m_Running = false;

    /// <summary>
    /// pEndTime is a server time in Unix seconds.
    /// </summary>
    public void StartTime(int pEndTime)
    {
        m_EndTime = pEndTime;
        m_Running = true;
    }

    void Update()
    {
        if (!m_Running)
        {
            return;
        }
        if (m_LeftTimeLabel != null)
        {
            m_LeftTimeLabel.text = PlayerInfoDataTool.LeftTime02(m_EndTime);
        }
        if (SyncTime.GetSystemTimeLong() >= m_EndTime)
        {
            m_Running = false;
            MenuObject.Instance.On_LeftTimeClose();
        }
    }
}

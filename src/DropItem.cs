using UnityEngine;

/// <summary>
/// An item dropped by a beaten enemy on the battle field (GameUI.Drop picks the prefab by kind: a
/// currency, a card, another item). It shows the item and the amount, flies to its counter in the
/// battle UI (the DropNum it is given) and disappears there.
/// </summary>
public class DropItem : MonoBehaviour
{
    private const float StayTime = 0.8f;
    private const float FlyTime = 0.5f;

    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_NumLab;

    private DropNum m_Target;
    private float m_StartTime;
    private Vector3 m_StartPos;

    void Update()
    {
        float t = Time.time - m_StartTime - StayTime;
        if (t < 0)
        {
            return;
        }
        if (t >= FlyTime)
        {
            Destroy(gameObject);
            return;
        }
        Camera battle = MainGameUnity.instance != null ? MainGameUnity.instance.MainCamera.camera : null;
        if (m_Target == null || battle == null)
        {
            return;
        }
        // The counter is a UI object: its screen point, brought into the battle camera's world at
        // the drop's depth, is where the drop goes.
        Vector3 screen = CameraTool.uiCamera.cachedCamera.WorldToScreenPoint(m_Target.transform.position);
        screen.z = battle.WorldToScreenPoint(m_StartPos).z;
        transform.position = Vector3.Lerp(m_StartPos, battle.ScreenToWorldPoint(screen), t / FlyTime);
    }

    public void Set(int itemID, int count, DropNum target)
    {
        m_Target = target;
        m_StartTime = Time.time;
        m_StartPos = transform.position;
        if (DataManager.Instance.ItemData.ContainsKey(itemID))
        {
            ResourceManager.LoadTexture(m_Icon, DataManager.Instance.ItemData[itemID].BundleName, true);
        }
        m_NumLab.text = count > 1 ? string.Format("x{0}", count) : string.Empty;
    }
}

using UnityEngine;

/// <summary>
/// The number that pops up over an agent when its health changes: red damage, green healing, a
/// miss for 0. It rises for a moment and then removes itself.
/// </summary>
public class DamageText : MonoBehaviour
{
    private const float LifeTime = 1f;
    private const float RiseSpeed = 0.3f;

    [SerializeField]
    private NGUILabel m_Label;

    void Update()
    {
        transform.position += Vector3.up * RiseSpeed * Time.deltaTime;
    }

    public void Set(HpDeltaInfo info)
    {
        if (info.value < 0)
        {
            m_Label.text = info.value.ToString();
            m_Label.color = Color.red;
        }
        else if (info.value > 0)
        {
            m_Label.text = "+" + info.value;
            m_Label.color = Color.green;
        }
        else
        {
            m_Label.text = StringLoc.Loc("tMiss");
            m_Label.color = Color.white;
        }

        // Placed over the agent's head: from the battle camera to the screen, then into the UI.
        AgentUnity agent;
        if (MainGameUnity.instance.agentDict.TryGetValue(info.agentId, out agent))
        {
            Vector3 pos = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(agent.HeadPoint.position + Vector3.up * 0.5f);
            pos = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(pos);
            transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        }
        Destroy(gameObject, LifeTime);
    }
}

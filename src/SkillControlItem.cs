/*
 * A button for one selectable agent in the skill dialog. Set binds it and shows it. For team 0 it
 * is moved in x and y over that agent's card in the battle UI, keeping its own depth.
 */
using UnityEngine;

public class SkillControlItem : MonoBehaviour
{
    public AgentUnity Agent { get; private set; }
    public bool IsSelected { get; private set; }

    public void Set(AgentUnity agent)
    {
        Agent = agent;
        Select(false);
        SetEnable(true);
        if(agent.Agent.teamId == 0)
        {
            IngameCardItem item = GameUI.instance.GetCardItem(agent.Agent.id);
            if (item != null)
            {
                Vector3 p = item.transform.position;
                p.z = transform.position.z;
                transform.position = p;
            }
        }
    }

    public void SetEnable(bool _val)
    {
        gameObject.SetActive(_val);
    }

    public void Select(bool _val)
    {
        // Only the flag changes here; the dialog reads it to toggle the selection.
        IsSelected = _val;
    }
}

/*
 * Builds an agent's view from the Agent prefab in Resources, binds it to the logic agent, adds a
 * health bar, and turns team 1 by 180° about the vertical axis.
 */
using UnityEngine;
using LogicModule;

public class PlayerCreatorUnity : MonoBehaviour {
	public static AgentUnity CreateAgent(Agent _ag)
	{
		GameObject pAgent = Instantiate(Resources.Load("Prefabs/Agent")) as GameObject;
		pAgent.name = _ag.ToString();

		AgentUnity pAgentComponent = pAgent.GetComponent<AgentUnity>();
		pAgentComponent.Set(_ag);
        GameUI.instance.CreateHealthBar(pAgentComponent);

		if(_ag.teamId == 1)
			pAgentComponent.transform.rotation = Quaternion.Euler(0, 180, 0);

		return pAgentComponent;
	}
}

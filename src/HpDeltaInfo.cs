/// <summary>
/// One change of an agent's health in battle: negative for damage, positive for healing, 0 for a miss.
/// </summary>
public class HpDeltaInfo
{
    public int agentId;

    public long value;

    public HpDeltaInfo(int _agentId, long _value)
    {
        agentId = _agentId;
        value = _value;
    }
}

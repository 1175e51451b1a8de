using UnityEngine;

/// <summary>
/// A buff on the agent info dialog: its icon and description from the buff table.
/// </summary>
public class BuffDescItem : MonoBehaviour
{
    [SerializeField]
    private NGUISprite m_Icon;
    [SerializeField]
    private NGUILabel m_DescLab;

    public void Set(LogicModule.GameBuff buff)
    {
        BuffData data = DataManager.Instance.BuffData[(int)buff.type];
        m_Icon.spriteName = data.IconName;
        m_DescLab.text = data.Desc;
    }
}

/// <summary>
/// CardData.Element, which is also a battle agent's attackType: 0 physical, 1 magic.
/// </summary>
public enum ElementType
{
    E_PHYSIC = 0,
    E_MAGIC = 1,
}

/// <summary>
/// Card classes as CardTool.CheckClassState numbers them (table class + 1); CC_NONE means any class.
/// </summary>
public enum CardClass
{
    CC_NONE = 0,
    CC_ATTACKER = 1,
    CC_MAGIC = 2,
    CC_DEFENCER = 3,
}

/// <summary>
/// TutorialManager.StateFlag values; 0 means no tutorial dialog is open.
/// </summary>
public static class Tutorial_State_Type
{
    public const int Tutorial_Dlg_None = 0;
}

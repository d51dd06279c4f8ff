/// <summary>
/// Chest tutorial steps numbered 0 to 3, with ENDTUTORIAL as the last value.
/// </summary>
public enum eChestTutotrialStep
{
    TAP_TRAVEL_BUTTON,
    WAITFOR_TRAVEL,
    TAKE_TREASURE,
    ENDTUTORIAL
}

/// <summary>
/// Egg tutorial steps numbered 0 to 2, with ENDTUTORIAL as the last value.
/// </summary>
public enum eEggTutorialStep
{
    INTRODUCTION,
    PURCHASE,
    ENDTUTORIAL
}

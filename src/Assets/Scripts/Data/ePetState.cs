/// <summary>
/// Two pet states, and the default value zero is happy.
/// </summary>
public enum ePetState
{
    happy,
    sad
}

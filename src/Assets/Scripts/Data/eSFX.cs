/// <summary>
/// Internal sound effect values, where bubbles is 0 and coins is 1.
/// </summary>
internal enum eSFX
{
    bubbles,
    coins,
}

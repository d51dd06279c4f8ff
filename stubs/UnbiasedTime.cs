// Stand-in for Unbiased Time (a cheat-proof clock plug-in): here the machine's clock.
using System;

public class UnbiasedTime
{
    public static UnbiasedTime Instance { get; } = new UnbiasedTime();

    public DateTime Now()
    {
        return DateTime.Now;
    }
}

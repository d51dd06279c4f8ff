/*
 * Two theft types numbered 0 and 1, so the default is anything.
 */
using UnityEngine;

public enum eTheftTypes
{
    anything,
    anything1
}

/*
 * Particle targets, numbered 0 to 4 in declaration order.
 */
using UnityEngine;

public enum eParticleTarget
{
    expBar,
    exp2,
    exp3,
    coins,
    explore
}

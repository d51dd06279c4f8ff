/*
 * Spins this object about Z by speed degrees per frame, not per second, while ballMinigame is
 * active.
 */
using UnityEngine;

public class RotateBall : MonoBehaviour
{
    public GameObject ballMinigame;

    public float speed;

    void Start()
    {
        
    }

    void Update()
    {
        if (ballMinigame.activeInHierarchy)
            transform.Rotate(0,0, speed);
    }
}

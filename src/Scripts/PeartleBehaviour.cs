/*
 * Declares a component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class PeartleBehaviour : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}

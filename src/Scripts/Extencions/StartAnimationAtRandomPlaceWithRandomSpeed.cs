/*
 * On each enable, jumps the Animator to a random normalized time between 0.01 and 0.99.
 */
using UnityEngine;

public class StartAnimationAtRandomPlaceWithRandomSpeed : MonoBehaviour
{
    public Animator myAnimator;

    private void OnEnable()
    {
        myAnimator = GetComponent<Animator>();
        myAnimator.Play(0, -1, Random.Range(0.01f, 0.99f));
    }
}

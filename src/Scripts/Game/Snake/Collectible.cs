/*
 * Moves the object to a random point inside InputManager's corner rectangle, inset by padding, at
 * start and again when the snake collects it.
 */
using UnityEngine;

public class Collectible : MonoBehaviour
{
    public float padding = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        MoveToRandomPosition();

    }

    public void MoveToRandomPosition()
    {
        float x = Random.Range(InputManager.topLeftCorner.x + padding, InputManager.botRightCorner.x - padding);
        float y = Random.Range(InputManager.topLeftCorner.y - padding, InputManager.botRightCorner.y + padding);
        transform.position = new Vector3(x, y, 0);
    }
}

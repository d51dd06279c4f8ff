using UnityEngine;

public class NEwAbeBubble : MonoBehaviour
{
    public float fillAmount,fillsize;

    public RectTransform liquid;
    // Start is called before the first frame update
    void Start()
    {
        fillAmount = 0;
        fillsize = 3;
    }

    // Update is called once per frame
    void Update()
    {
        // Height is fillAmount times fillsize, and width is kept. For example, a fillAmount of 10
        // with fillsize 3 gives 30.
        liquid.sizeDelta = new Vector2(liquid.sizeDelta.x, fillAmount * fillsize);
    }
}

/*
 * Re-applies the axolotl's look from this component's materials and sprites on every Update, in
 * edit mode as well as in play mode. It walks fixed child paths: Head, Head/Gills R, Head/Gills L,
 * Body, Body/Limbs and Body/Tail. Those children must exist and carry SpriteRenderers. Gills get
 * sgills and mgills, body parts get mbody, and the three pattern renderers get their sprites plus
 * a material chosen by swapColor.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class AxolotlChanger : MonoBehaviour
{
    public Material mgills;
    public Material mbody;
    public Sprite sgills;
    public Sprite patHead,patBody,patTail;
    public SpriteRenderer patternHead, patternBody, patternTail;
    public bool swapColor;

    void Start()
    {

    }

    void Update()
    {
        // Each direct child of Gills R gets the same gill sprite and material, and the Gills L
        // loop below mirrors it.
        foreach (Transform r in gameObject.transform.Find("Head").transform.Find("Gills R").transform)
        {
            r.GetComponent<SpriteRenderer>().sprite = sgills;

            r.GetComponent<SpriteRenderer>().material = mgills;
        }
        foreach (Transform l in gameObject.transform.Find("Head").transform.Find("Gills L").transform)
        {
            l.GetComponent<SpriteRenderer>().sprite = sgills;

            l.GetComponent<SpriteRenderer>().material = mgills;
        }

        foreach (Transform b in gameObject.transform.Find("Body").transform.Find("Limbs").transform)
        {
            b.GetComponent<SpriteRenderer>().material = mbody;
        }

        SpriteRenderer head = gameObject.transform.Find("Head").GetComponent<SpriteRenderer>();
        SpriteRenderer body = gameObject.transform.Find("Body").GetComponent<SpriteRenderer>();
        SpriteRenderer tail = gameObject.transform.Find("Body").transform.Find("Tail").GetComponent<SpriteRenderer>();

        head.material = mbody;
        body.material = mbody;
        tail.material = mbody;

        patternHead.sprite = patHead;
        patternBody.sprite = patBody;
        patternTail.sprite = patTail;

        // swapColor true tints the patterns with the body material and false with the gill
        // material, so the two checks together cover every case.
        if (swapColor)
        {
            patternHead.material = mbody;
            patternBody.material = mbody;
            patternTail.material = mbody;
        }
        if (!swapColor)
        {
            patternHead.material = mgills;
            patternBody.material = mgills;
            patternTail.material = mgills;
        }
    }
}

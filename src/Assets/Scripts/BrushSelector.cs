/*
 * References for a brush scroll view: the scroll rect, its content, arrow objects and MinLimit and
 * MaxLimit (default 10).
 */
using UnityEngine;
using UnityEngine.UI;
public class BrushSelector : MonoBehaviour
{
	public ScrollRect scroll;
    public Transform RectContent;
	

   


    public GameObject LeftArrow;
    public GameObject RightArrow;

    public float MinLimit;
    public float MaxLimit = 10;

	public void SelectorMoved()
	{ 
	}

}

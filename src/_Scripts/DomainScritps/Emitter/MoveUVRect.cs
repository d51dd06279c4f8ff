/*
 * Scrolls a RawImage's texture by shifting uvRect's x and y each physics step, keeping its width
 * and height.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveUVRect : MonoBehaviour {

    public float speedX = 0.005f;
    public float speedY = 0.005f;
        

	RawImage textureToMove;
	float textureW;
	float textureH;
        
	void Start ()
	{
		textureToMove = GetComponent<RawImage>();

		textureW = textureToMove.uvRect.x;
		textureH = textureToMove.uvRect.y;
	}

	/// <summary>
	/// Runs once per fixed step, so speedX and speedY are UV units per physics step.
	/// </summary>
	void FixedUpdate ()
	{
		textureW += speedX;
		textureH += speedY;

		textureToMove.uvRect = new Rect(textureW, textureH, textureToMove.uvRect.width, textureToMove.uvRect.height);
	}
}

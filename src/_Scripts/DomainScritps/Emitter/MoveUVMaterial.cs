/*
 * Scrolls the sprite's main texture diagonally, adding 0.0009 to both offset components every
 * frame, starting from the material's current offset.
 */
using UnityEngine;

public class MoveUVMaterial : MonoBehaviour {

	SpriteRenderer textureToMove;
	float textureW;
	float textureH;

	void Start ()
	{
		textureToMove = GetComponent<SpriteRenderer>();

		textureW = textureToMove.material.mainTextureOffset.x;
		textureH = textureToMove.material.mainTextureOffset.y;
	}

	void Update ()
	{
		textureW += 0.0009f;
		textureH += 0.0009f;

		textureToMove.material.SetTextureOffset("_MainTex",new Vector2(textureW,textureH));
	}
}

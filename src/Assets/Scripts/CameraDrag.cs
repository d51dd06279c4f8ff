/*
 * Pans the camera horizontally by pointer drag, lets it glide after release, and can steer it
 * toward the pet. OnDrag converts the pixel delta to world units and builds slideVector.
 * OnPointerUp scales and caps that vector and starts Slide, and OnPointerDown stops it again. The
 * static Locked flag blocks drag and release handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
	public Camera mCamera;
	public CanvasGroup MainCanvasGroup;

	public Transform TargetFocus;

	public bool followTarget;


	public float limitMinX = -10;
	public float limitMaxX = 10;

	public float limitMinY = -10;
	public float limitMaxY = 10;

	public float slideForce = 0.3f;

	public float maxSlideMagnitude = 0.15f;

	private Vector3 oldMousePos;
	private Vector2 slideVector;

	public Collider2D mCollider;

	private bool isDragging;
    public static CameraDrag instance;

    public static BoxCollider2D boxColl;

    public static bool Locked = false;

    private float MinLimit = 2;


    

	private float aspectRatio
	{
		get {
			return (float)Screen.width / Screen.height;
		}
	}

	/// <summary>
	/// World units per horizontal pixel: the visible width (2 * orthographicSize * aspect) divided
	/// by Screen.width. At 1920x1080 with size 5 this is about 0.0093.
	/// </summary>
	private float pixelDistance
	{
		get {
			return aspectRatio * mCamera.orthographicSize / Screen.width * 2;
		}
	}

	/// <summary>
	/// Largest offset from the origin that keeps the view inside limitMaxX and limitMaxY, shrunk by
	/// 0.5%. Size 5 at 16:9 gives about (1.105, 4.975), and callers clamp to plus or minus these
	/// values.
	/// </summary>
	[HideInInspector]
	public Vector2 clampCameraPos {
		get {
			return new Vector2(limitMaxX - mCamera.orthographicSize * aspectRatio, limitMaxY - mCamera.orthographicSize) * 0.995f;
		}
	}

    /// <summary>
    /// The first Awake claims the static instance and boxColl; BoxColliderEnabled relies on boxColl
    /// being set here.
    /// </summary>
    void Awake()
	{
        if(instance == null)
        {
            instance = this;
        }

        if(mCamera == null)
        {
            mCamera = Camera.main;
        }

        if(boxColl == null)
        {
            boxColl = GetComponent<BoxCollider2D>();
        }
        
    }

	void LateUpdate ()
	{
        float dist = Mathf.Abs(ExperienceBehaviour.instance.transform.position.x - mCamera.transform.position.x);

		if (followTarget)
		{
            // Maps the distance to a per-frame step with InverseLerp(2, 5) and then
            // InverseLerp(0.3, 0.6). The step is 0 up to a distance of 2.9 and 1 from 3.8 on; at
            // 3.5 it is about 0.67.
            float scale = Mathf.InverseLerp(.3f,.6f, Mathf.InverseLerp(MinLimit,5f, dist));


            // Negated when the camera is right of the pet, so the step moves it toward the pet.
            if (mCamera.transform.position.x > ExperienceBehaviour.instance.transform.position.x)
                scale *= -1;


            mCamera.transform.position = new Vector3(mCamera.transform.position.x + scale, mCamera.transform.position.y, mCamera.transform.position.z);
		}
	}
    

	public void EnableFollow()
	{
		followTarget = true;
	}

	public void DisableFollow()
	{
		followTarget = false;
	}

	IEnumerator Slide()
	{
		// Moves against slideVector and shrinks it by 5% per frame until its length reaches 0.05.
		// Starting from the 0.15 cap, that takes about 22 frames.
		while (slideVector.magnitude > 0.05f)
		{
			mCamera.transform.position = new Vector3(
				Mathf.Clamp(mCamera.transform.position.x - slideVector.x, -clampCameraPos.x, clampCameraPos.x),
				Mathf.Clamp(mCamera.transform.position.y - slideVector.y, -clampCameraPos.y, clampCameraPos.y),
				mCamera.transform.position.z
			);

			slideVector *= 0.95f;

			yield return null;
		}

		yield return null;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isDragging = true;
		oldMousePos = Input.mousePosition;

		slideVector = Vector2.zero;

		// Stopping by name works because OnPointerUp starts Slide by name.
		StopCoroutine("Slide");

		if(!TutorialManager.OnMainTutorial && CanvasManager.instance.foodMenu.activeInHierarchy)
		{
			ExperienceBehaviour.instance.hungBehRef.Finish();
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
        if (!Locked)
        {
            isDragging = false;


            // For example, a slideVector of length 2 becomes 0.6 and is then capped to 0.15.
            slideVector *= slideForce;

            if (slideVector.magnitude > maxSlideMagnitude)
                slideVector = slideVector.normalized * maxSlideMagnitude;

            StartCoroutine("Slide");
        }
	}

	public void OnDrag(PointerEventData eventData)
	{
        if (!Locked)
        {
            Vector3 delta = Input.mousePosition - oldMousePos;

            oldMousePos = Input.mousePosition;

            mCamera.transform.position = new Vector3(
                Mathf.Clamp(mCamera.transform.position.x - delta.x * pixelDistance, -clampCameraPos.x, clampCameraPos.x),
                mCamera.transform.position.y,
                mCamera.transform.position.z
            );

            // Older motion drops to a quarter on each drag event, while the new delta adds 0.01
            // per pixel. The release velocity therefore mostly reflects the last moves.
            slideVector *= 0.25f;
            slideVector += (Vector2)delta * 0.01f;
        }
	}

	public static void BoxColliderEnabled(bool bcEnable)
    {
        boxColl.enabled = bcEnable;
    }
}

using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Food dragged onto a collider in the mask feeds the axolotl. Paid food needs enough coins when
/// the drag starts, and the coins are only spent when it is eaten.
/// </summary>
public class DragFood : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public bool isFree;
    public int price;
    public Transform startTrans;
    public LayerMask mask;
    public Image FoodRenderer;
    public HungerBehaviour hungBehavRef;
    private int tutorialSubStep = 0;

    /// <summary>
    /// Static, so every DragFood shares it and the latest OnBeginDrag decides.
    /// </summary>
    public static bool canDrag = true;

    public TextMeshProUGUI priceText;

    float particleQuantity = 0.2f;
    float expQuantity = 0.2f;

    void OnEnable()
    {
        if (!isFree)
            priceText.text = price.ToString();

        // Every time it is shown, the food starts at its home position.
        transform.position = startTrans.position;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isFree)//If its free, you can drag
        {
            canDrag = true;
        }
        else//If its a pay food, you need its coins so you can drag
        {
            if (CanPurchaseRetry())
                canDrag = true;
            else
            {
                canDrag = false;
                Debug.Log("DONT HAVE MONEY YOU POOR SOUL");
            }
        }
    }
    public void OnDrag(PointerEventData data)
    {
        //Detect if theres more than 1 touch in the screen, and if its touching the UI, then stop the drag, specially for when the user enter the options tab instead of finishing the drag
        if (Input.touchCount > 1 && EventSystem.current.IsPointerOverGameObject())
        {
            OnEndDrag(data);
            return;
        }

        if (canDrag)//If you can do it, you drag the food
        {
            MoveFood();
        }
        else
        {
            Debug.Log("DONT HAVE MONEY YOU POOR SOUL");
        }
    }

    void MoveFood()
    {
        SpriteController.instance.ChangeAnimationTo("Amazd Sadness",true);
        // The z of 5 is the distance from the camera used to convert the pointer to world space.
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
    }

    bool CanPurchaseRetry()
    {//If you have the necessary coins, you are able to drag that food; they are spent when the axolotl eats it
        if (Inventory.CanUseCoins(price))
        {
            return true;
        }
        else
            return false;
    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData)
    {
        OnEndDrag(eventData);
    }

    void OnEndDrag(PointerEventData eventData)
    {//If theres an overlaped object in the layer of Collector Game Object, feed axolote
        // The overlap must be tested before the reset on the next line moves the food back home.
        Collider2D col = Physics2D.OverlapPoint(transform.position, mask);
        transform.position = startTrans.position;//Reset

        if (col != null)
        {
            SpriteController.instance.ChangeAnimationTo("Amazd Sadness",false);
            SpriteController.instance.ChangeAnimationTo("Eat");
            AudioManager.instance.PlaySound(eSoundClips.munch);

            // Below 100 hunger the feed charges coins, spawns experience and adds hunger: 34
            // before the first tutorial is done, 18 after.
            if (HungerBehaviour.hungerValue < 100)
            {
                if (!isFree)
                    Inventory.PurchaseWithCoins(price);

                if(!PlayerPrefs.HasKey(TutorialManager.firstTutorialKey))
                {
                    particleQuantity = 0.2f;
                    expQuantity = 1;
                    ParticleManager.instance.SpawnExperience(expQuantity);
                    HungerTimer.instance.AddValue(34);

                    // Counted per instance and not saved: the first feed plays FEED_WAIT_FILL, the
                    // third plays BAR_TUTORIAL, and the second plays nothing.
                    if(tutorialSubStep == 0)
                    {
                        FirstTutorial.instance.PlayStep(eTutorialStep.FEED_WAIT_FILL);
                    }
                    else if(tutorialSubStep == 2)
                    {
                        FirstTutorial.instance.PlayStep(eTutorialStep.BAR_TUTORIAL);
                    }

                    tutorialSubStep++;
                }
                else
                {
                    particleQuantity = 0.2f;
                    expQuantity = 1;
                    ParticleManager.instance.SpawnExperience(expQuantity);
                    HungerTimer.instance.AddValue(18);
                }

                SpriteController.instance.ChangeAnimationTo("Hungry", false);
                HungerTimer.instance.EnableHungerParticles(ExperienceBehaviour.currentAge, false);
            }
            else if (HungerBehaviour.hungerValue >= 100)
            {
                
                // Already full: no coins are taken and no experience is given, hunger is held at
                // 100, and the hunger behaviour is finished.
                HungerBehaviour.hungerValue = 100;
                hungBehavRef.Finish();
            }
        }
        else
        {
            SpriteController.instance.ChangeAnimationTo("Amazd Sadness",false);
        }
    }

    void AddFood()
    {
        AxolotlEvolution.AddExp(expQuantity);
    }
}

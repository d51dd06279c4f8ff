/*
 * Keeps a queue-based pool of CurvedAnimation objects that fly a sprite from a point to a target.
 * Each SpawnParticle overload takes the front object, creating one when the queue is empty. It
 * sets the sprite, callback and scale, then dequeues it and calls Play. When AnimationEnd fires,
 * EnqueueParticle hides the object and puts it back in the queue. SpawnBunch staggers spawns in a
 * coroutine. The experience methods launch an experience sticker toward the pet and may add coin
 * stickers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
  public CurvedAnimation prefab;

  public Transform[] ParticleTargets;

  public Sprite[] ParticleSprites;

  public Color[] particleColors;

  public static int ActiveEggnergies;

  public Queue<CurvedAnimation> currencyPool = new Queue<CurvedAnimation>();

  public Dictionary<CurvedAnimation, ParticleEmitter> eggnergyEmitters = new Dictionary<CurvedAnimation, ParticleEmitter>();

  /// <summary>
  /// Set in Start rather than Awake, so other scripts reaching it during their own Start may still
  /// find null, depending on script order.
  /// </summary>
  public static ParticleManager instance = null;

  private void Start()
  {
    instance = this;
  }

  private void CreateNewObject(Color color)
  {
    // New objects go to the back while callers use Peek, the front. This only works because it is
    // called just when the queue is empty, which makes the new object the front.
    currencyPool.Enqueue(Instantiate(prefab, transform));
    currencyPool.Peek().transform.SetParent(transform);
    currencyPool.Peek().transform.localScale = Vector3.one;
    // Subscribed once at creation, so every later AnimationEnd of this object sends it back to the
    // pool.
    currencyPool.Peek().AnimationEnd += EnqueueParticle;
    currencyPool.Peek().GetComponent<SpriteRenderer>().color = color;
  }

  private IEnumerator SpawnBunchRoutine(int steps, Vector3 position, Sprite iSprite, eParticleTarget Target, Color color, float delay = 0.1f, Action endCallback = null, Action intervalCallback = null, Action spawnCallback = null)
  {
    int i = 0;
    while (i < steps)
    {
      // The last step gets endCallback and earlier steps get intervalCallback. With steps = 10,
      // nine particles carry intervalCallback and the tenth carries endCallback. Steps of 0 or
      // less spawn nothing.
      if (i == steps - 1)
      {
        if (endCallback != null)
        {
          instance.SpawnParticle(position, iSprite, Target, color, endCallback);
        }
        else
        {
          instance.SpawnParticle(position, iSprite, Target, color);
        }
      }
      else if (intervalCallback != null)
      {
        instance.SpawnParticle(position, iSprite, Target, color, intervalCallback);
      }
      else
      {
        instance.SpawnParticle(position, iSprite, Target, color);
      }
      if (spawnCallback != null)
      {
        spawnCallback();
      }
      // The delay follows every spawn, including the last, so the routine lasts about steps ×
      // delay.
      yield return new WaitForSeconds(delay);
      i++;
    }
  }

  public void SpawnExperience(float ExpValue)
  {
    eSticker stickerType = eSticker.Experience;
    // Each axis offset is 1.6–5 (x) or 1.6–3 (y), with its sign flipped on a 50/50 roll. The
    // sticker starts there and heads to the pet, adding ExpValue on arrival.
    float offsetX = UnityEngine.Random.Range(1.6f, 5f);
    float offsetY = UnityEngine.Random.Range(1.6f, 3f);
    offsetX *= ((UnityEngine.Random.Range(0, 100) < 50) ? 1 : -1);
    offsetY *= ((UnityEngine.Random.Range(0, 100) < 50) ? 1 : -1);
    StickerController.instance.TrySpawnSticker(stickerType, new Vector3((PetBehaviour.instance.transform.position.x + offsetX), (PetBehaviour.instance.transform.position.y + offsetY), PetBehaviour.instance.transform.position.z), PetBehaviour.instance.transform.position, ParticleSprites[1], true, delegate
    {
      AxolotlEvolution.AddExp(ExpValue);
    });
    // The integer Range(0,100) returns 0–99, so values above 70 (71–99) give a 29% coin chance
    // outside the tutorial. Within that chance, coinRoll 0–79 gives one coin (80%), 80–94 gives
    // two (15%) and 95–99 gives three (5%).
    if (UnityEngine.Random.Range(0, 100) > 70 && !TutorialManager.OnMainTutorial)
    {
      int coinRoll = UnityEngine.Random.Range(0, 100);
      if (coinRoll < 80)
      {
        Inventory.SpawnCoinSticker();
      }
      else if (coinRoll < 95)
      {
        Inventory.SpawnCoinSticker();
        Inventory.SpawnCoinSticker();
      }
      else
      {
        Inventory.SpawnCoinSticker();
        Inventory.SpawnCoinSticker();
        Inventory.SpawnCoinSticker();
      }
    }
  }

  public void SpawnExperiencePartyMode(float ExpValue)
  {
    eSticker stickerType = eSticker.Experience;
    float offsetX = UnityEngine.Random.Range(1.6f, 5f);
    float offsetY = UnityEngine.Random.Range(1.6f, 3f);
    offsetX *= ((UnityEngine.Random.Range(0, 100) < 50) ? 1 : -1);
    offsetY *= ((UnityEngine.Random.Range(0, 100) < 50) ? 1 : -1);
    StickerController.instance.TrySpawnSticker(stickerType, new Vector3((PetBehaviour.instance.transform.position.x + offsetX), (PetBehaviour.instance.transform.position.y + offsetY), PetBehaviour.instance.transform.position.z), PetBehaviour.instance.transform.position, ParticleSprites[1], true, delegate
    {
      AxolotlEvolution.AddExp(ExpValue);
    });
    // The integer Range excludes the upper bound, so each call gives 1–3 coins, with no tutorial
    // check.
    int coinCount = UnityEngine.Random.Range(1, 4);
    for (int i = 0; i < coinCount; i++)
    {
      Inventory.SpawnCoinSticker();
    }
  }

  public void SpawnBunch(int steps, Vector3 ImagePosition, Sprite iSprite, eParticleTarget Target, Color color, float delay = 0.1f, Action endCallback = null, Action intervalCallback = null, Action spawnCallback = null)
  {
    StartCoroutine(SpawnBunchRoutine(steps, ImagePosition, iSprite, Target, color, delay, endCallback, intervalCallback, spawnCallback));
  }

  public void SpawnParticle(Vector3 origin, Sprite iSprite, eParticleTarget target, Action endCallBack = null)
  {
    // Nothing spawns while this object is inactive. The Transform-target overloads below lack this
    // check.
    if (!gameObject.activeSelf)
    {
      return;
    }
    if (currencyPool.Count == 0)
    {
      // A new object is tinted particleColors[0] at creation, yet Play is passed Color.white.
      CreateNewObject(particleColors[0]);
    }
    if (endCallBack != null)
    {
      currencyPool.Peek().endCall = endCallBack;
    }
    if (iSprite != null)
    {
      currencyPool.Peek().mRenderer.sprite = iSprite;
    }
    currencyPool.Peek().transform.localScale = Vector3.one;
    // The target enum's int value indexes ParticleTargets, so that array must cover every
    // eParticleTarget value used.
    currencyPool.Dequeue().Play(origin, ParticleTargets[(int)target].position, iSprite, Color.white);
  }

  public void SpawnParticle(Vector3 origin, Sprite iSprite, eParticleTarget target, Color color, Action endCallBack = null)
  {
    if (!gameObject.activeSelf)
    {
      return;
    }
    if (currencyPool.Count == 0)
    {
      CreateNewObject(color);
    }
    if (endCallBack != null)
    {
      currencyPool.Peek().endCall = endCallBack;
    }
    if (iSprite != null)
    {
      currencyPool.Peek().mRenderer.sprite = iSprite;
    }
    currencyPool.Peek().transform.localScale = Vector3.one;
    currencyPool.Dequeue().Play(origin, ParticleTargets[(int)target].position, iSprite, color);
  }

  public void SpawnParticle(Vector3 origin, Sprite iSprite, Transform target, Action endCallBack = null)
  {
    if (currencyPool.Count == 0)
    {
      CreateNewObject(particleColors[0]);
    }
    if (endCallBack != null)
    {
      currencyPool.Peek().endCall = endCallBack;
    }
    if (iSprite != null)
    {
      currencyPool.Peek().mRenderer.sprite = iSprite;
    }
    currencyPool.Peek().transform.localScale = Vector3.one;
    currencyPool.Dequeue().Play(origin, target.position, iSprite, Color.white);
  }

  public void SpawnParticle(Vector3 origin, Sprite iSprite, Transform target, Color color, Action endCallBack = null)
  {
    if (currencyPool.Count == 0)
    {
      CreateNewObject(color);
    }
    if (endCallBack != null)
    {
      currencyPool.Peek().endCall = endCallBack;
    }
    if (iSprite != null)
    {
      currencyPool.Peek().mRenderer.sprite = iSprite;
    }
    currencyPool.Peek().transform.localScale = Vector3.one;
    // Unlike the other overloads, this one recolors the renderer of reused objects too, not only
    // newly created ones.
    currencyPool.Peek().GetComponent<SpriteRenderer>().color = color;
    currencyPool.Dequeue().Play(origin, target.position, iSprite, color);
  }

  public void SpawnParticle(Vector3 origin, Vector3 scale, Sprite iSprite, Transform target, Action endCallBack = null)
  {
    if (currencyPool.Count == 0)
    {
      CreateNewObject(particleColors[0]);
    }
    if (endCallBack != null)
    {
      currencyPool.Peek().endCall = endCallBack;
    }
    if (iSprite != null)
    {
      currencyPool.Peek().mRenderer.sprite = iSprite;
    }
    // The scale given here replaces the Vector3.one reset used by the other overloads.
    currencyPool.Peek().transform.localScale = scale;
    currencyPool.Dequeue().Play(origin, target.position, iSprite, Color.white);
  }

  private void EnqueueParticle(CurvedAnimation lAnimation)
  {
    lAnimation.gameObject.SetActive(false);
    currencyPool.Enqueue(lAnimation);
  }

  private void ChangeParticleColor()
  {
    for (int i = 0; i < currencyPool.Count; i++)
    {
    }
  }
}

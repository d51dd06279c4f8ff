// The main scene: care. Petting, feeding and the food menu, cleaning with the shower.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class MainScene
{
    // The three care activities, the shower and the food menu.
    static void Care()
    {
        var love = Add<LoveBehaviour>("Activities");
        // The love button triggers the love behaviour directly.
        canvas.loveButton.onClick.AddListener(love.Trigger);
        var hunger = Add<HungerBehaviour>("Activities");
        // menu and food are the same object, the canvas food menu.
        hunger.menu = hunger.food = canvas.foodMenu;
        // Whether the menu was open is read before EnableUI changes it. Trigger runs only when it
        // was closed, so a tap that closes the menu calls no Trigger.
        canvas.foodButton.onClick.AddListener(() => { bool open = canvas.foodMenu.activeSelf; hunger.EnableUI(canvas.foodMenu); if (!open) hunger.Trigger(); });
        var clean = Add<CleanBehaviour>("Activities");
        canvas.sleepButton.onClick.AddListener(clean.Trigger);
        // The showerhead (dirt, start position) stays active; its head with the drops shows while cleaning.
        GameObject shower = Go("Shower");
        shower.transform.position = new Vector3(0, 4, 0);
        GameObject head = Off("Shower/Head");
        // Shower must already carry a ShowerheadBehaviour. GetComponent returns null otherwise,
        // and the lines after it would fail on that null.
        clean.showerhead = shower.GetComponent<ShowerheadBehaviour>();
        clean.showerhead.startPosition = Go("ShowerStart", 0, 4).transform;
        clean.showerhead.babyDirt = new[] { Add<SpriteRenderer>("Pet/Dirt/Baby") };
        clean.showerhead.childDirt = new[] { Add<SpriteRenderer>("Pet/Dirt/Child") };
        clean.showerhead.adultDirt = new[] { Add<SpriteRenderer>("Pet/Dirt/Adult") };
        clean.cleanTimer = Add<CleanTimer>("Timers");
        clean.dropManager = Add<ManageDropParticles>("Shower/Head");
        clean.dropManager.showerheadBehaviour = clean.showerhead;
        clean.dropManager.ps = Add<ParticleSystem>("Shower/Head");
        // Trigger slot 0 takes the pet's collider, so drops react to the pet.
        clean.dropManager.ps.trigger.SetCollider(0, Add<BoxCollider2D>("Pet"));
        clean.dropManager.offset = 1;
        clean.dropManager.startLoop = Add<AudioSource>("Shower/Head");
        clean.dropManager.loop = Add<AudioSource>("Shower/Head/Loop");
        clean.dropManager.loop.clip = Assets.Clip("showerLoop");
        clean.dropManager.startLoopClip = Assets.Clip("showerStart");
        clean.dropManager.endLoopClip = Assets.Clip("showerEnd");
        // The head with the drops shows when cleaning is triggered and hides when cleaning
        // finishes.
        clean.onTriggerCleanEvent.AddListener(() => head.SetActive(true));
        clean.onFinishCleanEvent.AddListener(() => head.SetActive(false));

        var store = Add<FoodStore>("Canvas/FoodMenu");
        store.hungerRef = hunger;
        // Three drag foods, each priced 5, and only slot 0 is free. Each mask is 1 << PetLayer:
        // with PetLayer 8 that is 256, the pet layer alone.
        store.dragFoods = Many(3, i =>
        {
            string slot = "Canvas/FoodMenu/Slot" + i;
            Go(slot, -3 + 3 * i, -7);
            var food = Add<DragFood>(slot + "/Food");
            food.FoodRenderer = Img(slot + "/Food", "Food");
            food.startTrans = Go(slot).transform;
            food.mask = 1 << PetLayer;
            food.hungBehavRef = hunger;
            food.isFree = i == 0;
            food.price = 5;
            food.priceText = Txt(slot + "/Food/Price");
            return food;
        });
        store.noFoodButtons = Many(3, i => Btn("Canvas/FoodMenu/Slot" + i + "/NoFood", canvas.OpenFoodMarket).gameObject);
        store.freeFoodStuff = Many(3, i => Go("Canvas/FoodMenu/Slot" + i + "/NoFood/Free"));
        // Hunger's foods list holds only slots 1 and 2, not slot 0.
        hunger.foods = new[] { Go("Canvas/FoodMenu/Slot1"), Go("Canvas/FoodMenu/Slot2") };
    }
}

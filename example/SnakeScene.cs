// The snake scene ("Snake", loaded by FunBehaviour.StartGame): the axolotl swims on its own and turns while
// the left or right half of the screen is held; collectibles, hazards and a coin; a button back to the main scene.
using UnityEngine;
using static Build;

public static class SnakeScene
{
    public static void Build()
    {
        Begin();
        Add<UnityEngine.EventSystems.EventSystem>("EventSystem");
        var camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        var input = Add<InputManager>("Input");

        var player = Add<SnakePlayer>("Player");
        player.tag = "Player";
        player.input = input;
        player.mode = true;
        player.maxSpeed = 3;
        Spr("Player", "SnakeAxolotl");
        Add<CapsuleCollider2D>("Player").size = new Vector2(1, 1);
        Add<Rigidbody2D>("Player");

        // the collectible and the coin start apart from the player; their Start places them
        Go("Collectible", 2, 3);
        Go("Coin", -2, -3);
        var food = Add<Collectible>("Collectible");
        food.tag = "Collectible";
        Spr("Collectible", "Worm");
        Add<BoxCollider2D>("Collectible").isTrigger = true;

        var coin = Add<Coin>("Coin");
        coin.tag = "Coin";
        Spr("Coin", "Coin");
        Add<BoxCollider2D>("Coin");
        coin.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;

        GameObject hazard = Go("Hazard");
        hazard.tag = "Hazard";
        hazard.AddComponent<Hazard>();
        Spr("Hazard", "Jellyfish");
        hazard.AddComponent<BoxCollider2D>().isTrigger = true;
        Add<HazardsSpawner>("Hazards").hazardObj = PlayerHost.MakePrefab(hazard).GetComponent<Hazard>();

        Add<FunBehaviour>("Canvas/Love").fillImage = Img("Canvas/Love/Fill", "Bar");
        Btn("Canvas/Back", player.LoadMainScene);
    }
}

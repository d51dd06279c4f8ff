// The placeholder assets (blank art, named) and what the project's Resources folders and stores hold.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Purchasing;
using VoxelBusters.NativePlugins;

/// <summary>
/// Caches one generated object per type and name, so every request for the same sprite, material or
/// clip name returns the same instance. Axolotls is only filled by Register, so it must run before
/// that array is read.
/// </summary>
public static class Assets
{
    /// <summary>
    /// Keys join the type's short name to the asset name, so a Sprite and a Material both called
    /// "X" stay separate entries: "SpriteX" and "MaterialX".
    /// </summary>
    static readonly Dictionary<string, UnityEngine.Object> made = new Dictionary<string, UnityEngine.Object>();
    public static AxolotlType[] Axolotls;

    static T Get<T>(string name) where T : UnityEngine.Object
    {
        // On a miss the blank object is made and stored before it is returned, so later calls with
        // the same type and name get the stored object and nothing is made twice.
        if (!made.TryGetValue(typeof(T).Name + name, out UnityEngine.Object o)) made[typeof(T).Name + name] = o = PlayerHost.Blank<T>(name);
        return (T)o;
    }
    public static Sprite Sprite(string name) => Get<Sprite>(name);
    public static Material Material(string name) => Get<Material>(name);
    public static AudioClip Clip(string name) => Get<AudioClip>(name);
    public static AudioMixerSnapshot Snapshot(string name) => Get<AudioMixerSnapshot>(name);
    /// <summary>
    /// Texture requests are built and cached under RenderTexture, so they never share a key with
    /// any other accessor.
    /// </summary>
    public static Texture Texture(string name) => Get<RenderTexture>(name);
    /// <summary>
    /// Names are the prefix plus an index from 0. For example, Sprites("Bubble", 3) returns
    /// Bubble0, Bubble1 and Bubble2, in that order.
    /// </summary>
    public static Sprite[] Sprites(string prefix, int count) => Enumerable.Range(0, count).Select(i => Sprite(prefix + i)).ToArray();

    public static void Register()
    {
        for (int i = 0; i < FoodDataManager.TotalFoods; i++) PlayerHost.RegisterAsset("Food/Food_" + i, Sprite("Food_" + i));
        for (int i = 0; i < HatsDataManager.TotalHats; i++) PlayerHost.RegisterAsset("Hats/Hat_" + i, Sprite("Hat_" + i));
        // Only room 0's item limit is used here. Other rooms' items get no registered sprite from
        // this loop.
        for (int i = 0; i < ItemController.ItemLimits[0]; i++) PlayerHost.RegisterAsset("Items/Room_0/Item_" + i, Sprite("Item_" + i));
        // The decoration count is a fixed 20, not read from any data manager.
        for (int i = 0; i < 20; i++) PlayerHost.RegisterAsset("Decorations/Room_0/Decoration_" + i, Sprite("Decoration_" + i));
        foreach (eRaces race in Enum.GetValues(typeof(eRaces))) PlayerHost.RegisterAsset("EggGroups/EggGroup_" + race, Sprite("EggGroup_" + race));
        PlayerHost.RegisterAsset("Colors/Sprites/Color_0_1", Sprite("ExperienceSticker"));
        // Each entry is folder/name. The folder part also names the material pack and its six
        // materials, for example "Japan Material 0" to "Japan Material 5".
        foreach (string font in new[] { "MainFont/Relay-Bold SDF", "Japan/Boku2-Bold SDF", "Thai/TH-Kodchasal-Regular SDF", "Korean/Typo_DodamM SDF", "Chinesse/DroidSansFallback SDF", "Russian/Bitter-Bold SDF" })
        {
            string folder = font.Split('/')[0];
            var f = ScriptableObject.CreateInstance<TMP_FontAsset>();
            f.name = font.Split('/')[1];
            PlayerHost.RegisterAsset("TmProFonts/" + font, f);
            var pack = ScriptableObject.CreateInstance<FontMaterialPack>();
            pack.materials = Enumerable.Range(0, 6).Select(i => Material(folder + " Material " + i)).ToArray();
            PlayerHost.RegisterAsset("TmProFonts/" + folder + "/MaterialPack", pack);
        }
        // Every eAxolType value must be named Color_Race, with both parts parsing as members of
        // eColor and eRaces. Otherwise Enum.Parse throws and the rest of Register does not run.
        // Any parts after the second are ignored.
        Axolotls = Enum.GetValues(typeof(eAxolType)).Cast<eAxolType>().Select(type =>
        {
            string[] parts = type.ToString().Split('_');
            var a = ScriptableObject.CreateInstance<AxolotlType>();
            a.name = "Axolotl_" + type;
            a.iD = (int)type;
            a.identifier = type;
            a.mainColor = (eColor)Enum.Parse(typeof(eColor), parts[0]);
            a.mainType = (eRaces)Enum.Parse(typeof(eRaces), parts[1]);
            a.colorMaterial = Material(type + "_material");
            a.bodyColor = Color.white;
            a.egg = Sprite(type + "_egg");
            a.emoji = Sprite(type + "_emoji");
            a.emojiBack = Sprite(type + "_emojiBack");
            a.head = Sprite(type + "_head");
            a.body = Sprite(type + "_body");
            a.limbs = Sprite(type + "_limbs");
            a.tail = Sprite(type + "_tail");
            a.mainGills = Sprite(type + "_gills");
            return a;
        }).ToArray();
        // The titles and prices are read by the same index as the store's product list. That list
        // must hold at most seven entries, or the loop indexes past the end of these arrays.
        string[] products = { "20 pearls", "50 pearls", "100 pearls", "150 pearls and 3000 coins", "Special deal", "Special deal", "Special deal" };
        string[] prices = { "$0.99", "$1.99", "$3.99", "$9.99", "$1.99", "$2.99", "$4.99" };
        for (int i = 0; i < HyperStore.HyperStoreManager._products.Length; i++) StoreConsole.Register(HyperStore.HyperStoreManager._products[i], products[i], prices[i]);
        NPSettings.Application.StoreIdentifier = "com.studio.axolochi";
    }
}

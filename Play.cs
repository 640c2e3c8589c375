/*
 * Runs the game without a window, reading one command per line from standard input and printing
 * the state after each. A click or a purchase acts at once without advancing time, while "wait N"
 * and any other line run frames of 0.1 seconds of game time. Scene builds the objects the scripts
 * expect and keeps the references the loop reads and prints.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Unity's player: a command a line, then what the screen shows
var scene = new Scene();
while (Console.ReadLine() is string line)
{
    // Splitting on single spaces means "wait 3" matches as ["wait", "3"] and runs 30 frames, while
    // "wait x" or a doubled space falls to the default and runs one frame.
    switch (line.Split(' '))
    {
        case ["click"]: scene.animal.Click(); break;
        // The price indexes follow the label order set in Scene: 0 is critical damage, 1 critical
        // chance and 2 damage.
        case ["crit"]: scene.store.BuyCritDamage(scene.prices[0]); break;
        case ["chance"]: scene.store.BuyCritChance(scene.prices[1]); break;
        case ["dmg"]: scene.store.BuyDmg(scene.prices[2]); break;
        case ["wait", var time] when int.TryParse(time, out var seconds):
            for (int i = 0; i < seconds * 10; i++) PlayerLoop.Frame(0.1f);
            break;
        default: PlayerLoop.Frame(0.1f); break;
    }
    // GetComponent adds a blank Text where a hit's first child has none, so such a hit prints as
    // an empty string.
    var hits = scene.hits.children.Select(d => d.GetChild(0).GetComponent<Text>().text);
    var store = scene.labels.Zip(scene.prices, (label, price) => label.text + ": " + price.text);
    Console.WriteLine($"HP {scene.animal.hp} {scene.animal.GetComponent<Image>().sprite.name}, money {scene.money.text}, hits [{string.Join(" ", hits)}], {string.Join(", ", store)}");
}

// Unity's scene file: its objects and what the editor would set
public class Scene
{
    public ClickScript animal;
    public StoreScript store;
    public Text money;
    public Transform hits;
    public Text[] labels, prices;

    public Scene()
    {
        // Clearing first gives every new Scene an empty object list and a game clock at zero.
        PlayerLoop.Clear();
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<ForceRes>();
        canvas.AddComponent<PlayerValues>();
        store = canvas.AddComponent<StoreScript>();
        // The costs must be set before the first frame, because Awake and Start only run inside
        // Frame.
        store.cost = new float[] { 100, 100, 100 };
        money = Label(store, null, "Money");
        // The tag is what FindGameObjectWithTag matches to return this object.
        hits = new GameObject("Hits") { tag = "DamageDealt" }.transform;
        animal = new GameObject("Animal").AddComponent<ClickScript>();
        animal.hpbar = new GameObject("HP").AddComponent<Image>();
        animal.SpriteStages = Enumerable.Range(0, 5).Select(i => new Sprite { name = "stage" + i }).ToArray();
        labels = new[] { "Critical Damage = 100%", "Critical Chance = 0%", "Damage = 1" }.Select(text => Label(store, text)).ToArray();
        // Each price is a grandchild of its label, under a nameless object whose text is null.
        prices = labels.Select(label => Label(Label(label, null), "100")).ToArray();
        // A zero-length frame runs each script's Awake, Start and one Update without moving the
        // clock.
        PlayerLoop.Frame(0);
    }

    /// <summary>
    /// Asking a new object for its Text adds both a Text and, through the transform property, a
    /// Transform.
    /// </summary>
    static Text Label(Component parent, string text, string name = "")
    {
        var label = new GameObject(name).GetComponent<Text>();
        (label.text, label.transform.parent) = (text, parent.transform);
        return label;
    }
}

/*
 * Checks the game's behaviour through the headless scene: the window resolution, damage and hit
 * labels, health sprite stages and respawn, and the store.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a freshly cleared scene, though
    /// static script fields carry over and are set at the start of a test.
    /// </summary>
    Scene scene = new();

    [Fact]
    public void Window() => Assert.Equal((1280, 720, false), Screen.resolution);

    [Fact]
    public void Hitting()
    {
        (ClickScript.dmg, ClickScript.critchance) = (2, 0);
        scene.animal.Click();
        PlayerLoop.Frame(0.42f);
        ClickScript.critchance = 1;
        ClickScript.critdmg += 2;
        scene.animal.Click();
        PlayerLoop.Frame(0.01f);
        // The expected 92 is 100 less the plain hit of 2 and the critical hit shown as 6.
        Assert.Equal((92f, "6"), (scene.animal.hp, scene.hits.GetChild(0).GetChild(0).GetComponent<Text>().text));
        scene.animal.hp = 0;
        scene.animal.Click();
        Assert.Equal((0f, 1), (scene.animal.hp, scene.hits.children.Count));
    }

    [Fact]
    public void HealthAndRespawn()
    {
        (PlayerValues.Money, scene.animal.hp) = (0, 40);
        PlayerLoop.Frame(0);
        Assert.Equal(scene.animal.SpriteStages[2], scene.animal.GetComponent<Image>().sprite);
        scene.animal.hp = 0;
        PlayerLoop.Frame(0);
        PlayerLoop.Frame(1.5f);
        Assert.Equal(0f, PlayerValues.Money);
        PlayerLoop.Frame(4);
        scene.animal.hp--;
        PlayerLoop.Frame(4);
        Assert.Equal((99f, "100"), (scene.animal.hp, scene.money.text));
    }

    [Fact]
    public void Store()
    {
        (PlayerValues.Money, ClickScript.dmg) = (150, 1);
        scene.store.BuyDmg(scene.prices[2]);
        scene.store.BuyDmg(scene.prices[2]);
        // From 150, the first purchase at 100 leaves 50 and raises the price to 200, so the second
        // cannot be afforded and changes nothing.
        Assert.Equal((50f, 2f, "200", "Damage = 2"), (PlayerValues.Money, ClickScript.dmg, scene.prices[2].text, scene.labels[2].text));
    }
}

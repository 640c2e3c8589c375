/*
 * Sells three upgrades that raise ClickScript's static stats, paid from PlayerValues.Money. A
 * purchase goes through only if enough money remains; it then doubles that upgrade's entry in
 * cost, writes the new price to the given Text, and writes the new stat to the Text two parents
 * above it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour
{
    //Costs for Upgrades

    public float[] cost;
    //------------------
    int dmgcount;
    int critchancecount;
    int critdmgcount;
    //Buys the Critdmg
    public void BuyCritDamage(Text text)
    {
        // Cost index 0 is crit damage, 1 is crit chance and 2 is damage, so cost needs at least
        // three entries.
        if (PlayerValues.Money-cost[0] >= 0)
        {
            PlayerValues.Money -= cost[0];
            // Adds 10 percentage points, so 1 becomes 1.1 and shows as 110%.
            ClickScript.critdmg = ClickScript.critdmg + 0.1f;
            cost[0] = cost[0] * 2;
            text.text = cost[0].ToString();
            text.transform.parent.parent.GetComponent<Text>().text = "Critical Damage = " + (ClickScript.critdmg*100f) + "%";
        }


    }

    //Buys the Critchance
    public void BuyCritChance(Text text)
    {
        if (PlayerValues.Money - cost[1] >= 0)
        {
            PlayerValues.Money -= cost[1];
            ClickScript.critchance = ClickScript.critchance + 0.1f;
            // Each purchase doubles the price, so 50 becomes 100, then 200.
            cost[1] = cost[1] * 2;
            text.text = cost[1].ToString();
            text.transform.parent.parent.GetComponent<Text>().text = "Critical Chance = " + (ClickScript.critchance*100f) + "%";
        }

    }
    //Buys the dmg
    public void BuyDmg(Text text)
    {
        if (PlayerValues.Money - cost[2] >= 0)
        {
            PlayerValues.Money -= cost[2];
            ClickScript.dmg = ClickScript.dmg + 1f;
            cost[2] = cost[2] * 2;
            text.text = cost[2].ToString();
            text.transform.parent.parent.GetComponent<Text>().text = "Damage = " + ClickScript.dmg;
        }

    }
    
}

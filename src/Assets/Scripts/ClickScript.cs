/*
 * Tracks a target's hit points, which Click lowers and the Respawn coroutine restores two seconds
 * after they drop below 1, adding 100 to PlayerValues.Money. Each frame, Update scales and tints
 * the hp bar from the fraction hp/startinghp, picks one of five sprites by hp band, and passes hp
 * to the Animator. Damage, crit chance and crit multiplier are static, so store purchases apply to
 * every instance. Click also spawns a floating damage number and a sound object, each destroyed
 * after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClickScript : MonoBehaviour
{
    //Variables dealing with the hp
    float startinghp;
    public float hp;
    //------------------
    public Sprite[] SpriteStages;
    public Image hpbar;

    private float r;
    private float g;
    private float b;
    public static float critchance;
    public static float critdmg=1f;
    public static float dmg=1f;
    // Start is called before the first frame update
    void Start()
    {
        startinghp = 100f;
        hp = startinghp;
        r = 62;
        g = 214;
        b = 39;

    }

    // Update is called once per frame
    void Update()
    {

        //Sets the HP Bar
        if(hp>0)
        {
            // The bar's width follows the remaining fraction, so 50 hp out of 100 gives an x scale
            // of 0.5.
            hpbar.transform.localScale = new Vector3(hp / startinghp,1f,1f);
        }
        else
        {
            hpbar.transform.localScale = new Vector3(0, 1f, 1f);
        }
        //------------------
        hpbar.color = new Color((1.5f*(255f*(1f-(hp/startinghp))+30f))/255f,( 255f * ((hp + 50) / startinghp)) / 255f - 0.2f, b/255, 1);
 


        //Changes the sreite of the Animal and starts a respawn if hp < 1
        if (hp < 1)
        {
            StartCoroutine(Respawn());
        }
        else if (hp < 20)
        {
            // Hp from 1 up to just under 20 uses the last stage, so SpriteStages needs at least
            // five entries.
            GetComponent<Image>().sprite = SpriteStages[4];
        }
        else if (hp < 30)
        {
            GetComponent<Image>().sprite = SpriteStages[3];
        }
        else if (hp < 50)
        {
            GetComponent<Image>().sprite = SpriteStages[2];
        }
        else if (hp < 80)
        {
            GetComponent<Image>().sprite = SpriteStages[1];
        }
        else
        {
            GetComponent<Image>().sprite = SpriteStages[0];
        }

        GetComponent<Animator>().SetFloat("Health", hp);


    }


    // Handles the attack and calls the Damagenumbers
    public void Click()
    {
        if (hp > 0)
        {
            float damage;
            // Random.value lies between 0 and 1, so a critchance of 0.1 crits about one hit in
            // ten, and 1 or more crits every hit.
            if (Random.value <= critchance)
            {
                // With dmg 2 and critdmg 1.5, a crit deals 3.
                damage = dmg * critdmg;
                hp = hp - damage;
            }
            else
            {
                damage = dmg;
                hp = hp - damage;
            }

            GameObject d = Instantiate(Resources.Load<GameObject>("Damage"));

            d.transform.SetParent(GameObject.FindGameObjectWithTag("DamageDealt").transform);

            Vector2 position = transform.position;

            // Scatters the number at a random point within 100 units of the target.
            d.transform.position = position + (Random.insideUnitCircle*100);

            d.transform.GetChild(0).GetComponent<Text>().text = damage.ToString();

            Destroy(d, 0.425f);

            // The integer Random.Range excludes its upper bound and returns 1 or 2, so about half
            // the numbers get the Left animation.
            if (Random.Range(1, 3) == 2)
            {
                d.GetComponent<Animator>().SetBool("Left", true);
            }

            GameObject sound = Instantiate(Resources.Load<GameObject>("SoundMaster"));

            Destroy(sound, 1.5f);
        }
    }

    //Awards and resets hp
    IEnumerator Respawn()
    {
        yield return new WaitForSeconds(2f);
        // Update starts a new coroutine every frame while hp is below 1, so only the first one to
        // finish awards money and resets hp; the later ones find hp already restored.
        if (hp < 1)
        {
            PlayerValues.Money = PlayerValues.Money + 100;
            hp = startinghp;
        }
    }
}

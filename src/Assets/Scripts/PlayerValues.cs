using UnityEngine;
using UnityEngine.UI;

public class PlayerValues : MonoBehaviour
{
    //The Money
    public static float Money;

    /// <summary>
    /// Looks up the Money child text every frame to show the static total.
    /// </summary>
    void Update()
    {
        //Sets the Txt for the Money
        transform.Find("Money").GetComponent<Text>().text = Money.ToString();
    }

}

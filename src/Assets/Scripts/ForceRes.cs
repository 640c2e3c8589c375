/*
 * Forces a 1280 by 720 windowed resolution when the object awakens.
 */
using UnityEngine;

public class ForceRes : MonoBehaviour

{
    //Handles the Screenresolution
    void Awake()
    {
        Screen.SetResolution(1280, 720, false);
    }
}

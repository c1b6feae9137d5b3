/*
 * Unity component whose public methods either destroy its own GameObject, which removes this
 * script too, or open a store page.
 */
using UnityEngine;

public class AdsInterno : MonoBehaviour
{

    public void FechaProp() {
        Destroy(gameObject);
    }

    public void Download() {
        // Use this line for Android
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragonrings");
    }

}

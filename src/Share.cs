/*
 * Sharre passes a fixed web address to Application.OpenURL, which opens it.
 */
using UnityEngine;

public class Share : MonoBehaviour      // share
{
    public void Sharre()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGamePage");
    }
}

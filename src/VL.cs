using UnityEngine;

public class VL : MonoBehaviour
{
    void Start()
    {
    }
    /// <summary>
    /// Escape is what the Android Back button reports. Application.Quit does nothing in the Editor.
    /// </summary>
    void Update()
    {
        // kiem tra su kien esc tren Android
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // thoat game
            Application.Quit();
        }
    }
}

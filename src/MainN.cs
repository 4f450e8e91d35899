using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu buttons. The scene names come from the inspector and must be listed in the build
/// settings.
/// </summary>
public class Mainn : MonoBehaviour
{

    public string ten1;
    public string ten2;
    public string ten3;
    public void Adva()
    {
        SceneManager.LoadScene(ten1);
    }
    public void Fightt()
    {
        SceneManager.LoadScene(ten2);
    }
    public void Tet()
    {
        SceneManager.LoadScene(ten3);
    }
    public void Quitt()
    {
        Application.Quit();
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    public void Ratee()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.Shinobi");
    }

    /// <summary>
    /// Erases every PlayerPrefs key, including unlocked stages in "tiepp" and the "pla1" and "sprit"
    /// choices, so the stage list drops back to one button.
    /// </summary>
    public void Dele()
    {
        PlayerPrefs.DeleteAll();
    }
 
}

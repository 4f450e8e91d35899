using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuMode : MonoBehaviour     // script giup chuyen sang scene da chon
{
    /// <summary>
    /// Each name must match a scene in the build settings, or LoadScene fails with an error.
    /// </summary>
    public string c1, c2, c3,ve;    // ten của các scene
	
    public void VS1()
    {
        SceneManager.LoadScene(c1);   // gia tri c1
       
    }
    public void VS2()
    {
        SceneManager.LoadScene(c2);   // gia tri c2
    }
    public void VS3()
    {
        SceneManager.LoadScene(c3);   // gia tri c3
    }
    public void VEE()
    {
        SceneManager.LoadScene(ve);   // gia tri ve
    }
}

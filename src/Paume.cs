/*
 * Pauses and resumes play through pauMe and Time.timeScale, leaves for the menuCho scene, and
 * mutes or unmutes via the global AudioListener.volume. Start shows nu1 if muted, else nut2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Paume: MonoBehaviour
{
    public string menuCho;
    public GameObject pauMe;
    public GameObject nu1;
    public GameObject nut2;
    // Start is called before the first frame update
    void Start()
    {
        if(AudioListener.volume == 0)
        {
            nu1.SetActive(true);
            nut2.SetActive(false);
        }
        if (AudioListener.volume != 0)
        {
            nut2.SetActive(true);
            nu1.SetActive(false);
        }
    }

 
    public void Dung()
    {
        pauMe.SetActive(true);
        Time.timeScale = 0f;
    }
    public void Tieppp()
    {
        pauMe.SetActive(false);
        Time.timeScale =1f;
    }
    public void Ve()
    {
        // Time.timeScale is global and outlives scene loads, so without this reset a paused game
        // would load menuCho frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(menuCho);
    }
    public void AudiOff()
    {
        AudioListener.volume = 0;
    }
    public void AudiON()
    {
        AudioListener.volume = 1f;
    }
}

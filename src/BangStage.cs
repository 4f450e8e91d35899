/*
 * Records which stage was picked and switches scenes. Start clears the saved "stage" key to 0.
 * Each AdvK method stores its own number K, from 1 to 33, under that key and then loads the scene
 * named by ten. Vee loads the scene named by Tro without touching the key. The stored integer is
 * the only state handed to the next scene, where ResultStage reads it back and adds one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BangStage : MonoBehaviour {

	/// <summary>
	/// Mirrors the last value written to "stage". This class only writes it, so later scenes depend
	/// on the PlayerPrefs key rather than on this field.
	/// </summary>
	public int N1;
	/// <summary>
	/// Scene that every AdvK call loads. Being public, it is set in the Inspector and must name a
	/// scene included in the build.
	/// </summary>
	public string ten;
	/// <summary>
	/// Scene loaded by Vee.
	/// </summary>
	public string Tro;

	// Start is called before the first frame update
	void Start()
	{
		    // Entering this scene resets the selection, so anything reading "stage" sees 0 until
		    // an AdvK call overwrites it.
		    N1 = 0;
            // SetInt only changes the in-memory preference store. Nothing here calls
            // PlayerPrefs.Save, so writing to disk is left to Unity, which saves on a normal quit.
            PlayerPrefs.SetInt("stage", N1);
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Leaves for the Tro scene without changing the stored "stage" value.
	/// </summary>
	public void Vee()
	{
		SceneManager.LoadScene(Tro);
	}

	/// <summary>
	/// All AdvK methods repeat these three steps with K as the only difference. For example, Adv1
	/// stores 1, which ResultStage later turns into NN = 2.
	/// </summary>
	public void Adv1()
	{
            N1 = 1;
            // The key is written before the load so scripts in the next scene read the new number
            // as soon as they run.
            PlayerPrefs.SetInt("stage", N1);
            // LoadScene with only a name loads in single mode, unloading this scene and this
            // component with it.
            SceneManager.LoadScene(ten);
    }
    public void Adv2()
	{
                    N1 = 2;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv3()
	{
                    N1 = 3;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv4()
	{
                    N1 = 4;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv5()
	{
                    N1 = 5;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv6()
	{
                    N1 = 6;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv7()
	{
                    N1 = 7;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv8()
	{
                    N1 = 8;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv9()
	{
                    N1 = 9;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv10()
	{
                    N1 = 10;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv11 stores 11, giving NN = 12 in ResultStage.
    /// </summary>
    public void Adv11()
	{
                    N1 = 11;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv12()
	{
                    N1 = 12;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv13()
	{
                    N1 = 13;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv14()
	{
                    N1 = 14;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv15()
	{
                    N1 = 15;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv16()
	{
                    N1 = 16;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv17()
	{
                    N1 = 17;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv18()
	{
                    N1 = 18;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv19()
	{
                    N1 = 19;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv20()
	{
                    N1 = 20;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv21()
	{
                    N1 = 21;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv22()
	{
                    N1 = 22;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv23()
	{
                    N1 = 23;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv24()
	{
                    N1 = 24;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv25()
	{
                    N1 = 25;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv26()
	{
                    N1 = 26;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv27()
	{
                    N1 = 27;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv28()
	{
                    N1 = 28;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv29()
	{
                    N1 = 29;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv30()
	{
                    N1 = 30;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv31()
	{
                    N1 = 31;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    public void Adv32()
	{
                    N1 = 32;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv33 writes the largest value this class produces, so ResultStage computes NN = 34 from it.
    /// </summary>
    public void Adv33()
	{
                    N1 = 33;
                    PlayerPrefs.SetInt("stage", N1);
                    SceneManager.LoadScene(ten);
    }
}

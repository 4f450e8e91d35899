/*
 * Stage select: each AdvN method stores N under "sprit" and loads the scene named in ten. There
 * SelecImp reads the key to choose an enemy set, and chonBoss uses it to pick sprite anh[N - 1].
 * Start writes 0 to the key whenever this object starts, so a value from an earlier stage is
 * cleared on the select screen. Vee leaves for the scene named in Tro without touching the key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bangIm : MonoBehaviour
{

    /// <summary>
    /// Copies the value last written to "sprit". The next scene reads the key, not this field.
    /// </summary>
    public int N1;
    public string ten;
    public string Tro;
    // Start is called before the first frame update
    void Start()
    {
        // 0 is below every AdvN value and matches no case in SelecImp's switch, so the key only
        // selects enemies after a button sets it.
        N1 = 0;
        PlayerPrefs.SetInt("sprit", N1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Vee()
    {
        // Leaves "sprit" at the 0 that Start wrote.
        SceneManager.LoadScene(Tro);
    }
    public void Adv1()
    {
        // Each AdvN follows this pattern. Here 1 makes SelecImp run Adv1, spawning ene[2] then
        // ene[0].
        N1 = 1;
        // Written before LoadScene so the next scene's Start sees it. PlayerPrefs holds the value
        // in memory, so it reads back in the same session even before it is saved to disk.
        PlayerPrefs.SetInt("sprit", N1);
        // Every AdvN loads the same ten scene; only the stored number differs.
        SceneManager.LoadScene(ten);
    }
    public void Adv2()
    {
        N1 = 2;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv3()
    {
        N1 = 3;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv4()
    {
        N1 = 4;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv5()
    {
        N1 = 5;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv6()
    {
        N1 = 6;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv7()
    {
        N1 = 7;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv8()
    {
        N1 = 8;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv9()
    {
        N1 = 9;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv10()
    {
        N1 = 10;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv11()
    {
        N1 = 11;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv12()
    {
        N1 = 12;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv13()
    {
        N1 = 13;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv14()
    {
        N1 = 14;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv15()
    {
        N1 = 15;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv16()
    {
        N1 = 16;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv17()
    {
        N1 = 17;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv18()
    {
        N1 = 18;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv19()
    {
        N1 = 19;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv20()
    {
        N1 = 20;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv21()
    {
        N1 = 21;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv22()
    {
        N1 = 22;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv23()
    {
        N1 = 23;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv24()
    {
        N1 = 24;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv25()
    {
        N1 = 25;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv26()
    {
        N1 = 26;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv27()
    {
        N1 = 27;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv28()
    {
        N1 = 28;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv29()
    {
        N1 = 29;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv30()
    {
        N1 = 30;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv31()
    {
        N1 = 31;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// 32 and 33 go past SelecImp's cases 1 to 31, so that switch finds no match for them. chonBoss
    /// reads anh[31] or anh[32], so its anh needs 33 sprites for these buttons.
    /// </summary>
    public void Adv32()
    {
        N1 = 32;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv33()
    {
        N1 = 33;
        PlayerPrefs.SetInt("sprit", N1);
        // 33 is the highest value any button here writes.
        SceneManager.LoadScene(ten);
    }

   
}

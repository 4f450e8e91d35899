/// <summary>
/// Writes the pick for key "pla1", which every battle class reads as the player's own fighter
/// (k).
/// </summary>
public class chosePla1 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Mirrors the last stored value. The battle reads PlayerPrefs, not this field.
    /// </summary>
    public int N1;
    // Start is called before the first frame update
    void Start()
    {
        // Resets the key to 0 each time this starts, so a pick left from an earlier run does not
        // carry into the next battle. Until a con method runs, the battle sees 0, which is not a
        // valid pick.
        N1 = 0;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    /// <summary>
    /// Each conN stores N, so picks run from 1 to 38 and the battle arrays need 38 entries for
    /// every pick to index. A later call overwrites an earlier one, and the last call before the
    /// battle wins.
    /// </summary>
    public void con1()
    {
        N1 = 1;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con2()
    {
        N1 = 2;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con3()
    {
        N1 = 3;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con4()
    {
        N1 = 4;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con5()
    {
        N1 = 5;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con6()
    {
        N1 = 6;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con7()
    {
        N1 = 7;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con8()
    {
        N1 = 8;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con9()
    {
        N1 = 9;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con10()
    {
        N1 = 10;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con11()
    {
        N1 = 11;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con12()
    {
        N1 = 12;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con13()
    {
        N1 = 13;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con14()
    {
        N1 = 14;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con15()
    {
        N1 = 15;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con16()
    {
        N1 = 16;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con17()
    {
        N1 = 17;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con18()
    {
        N1 = 18;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con19()
    {
        N1 = 19;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con20()
    {
        N1 = 20;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con21()
    {
        N1 = 21;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con22()
    {
        N1 = 22;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con23()
    {
        N1 = 23;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con24()
    {
        N1 = 24;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con25()
    {
        N1 = 25;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con26()
    {
        N1 = 26;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con27()
    {
        N1 = 27;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con28()
    {
        N1 = 28;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con29()
    {
        N1 = 29;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con30()
    {
        N1 = 30;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con31()
    {
        N1 = 31;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con32()
    {
        N1 = 32;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con33()
    {
        N1 = 33;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con34()
    {
        N1 = 34;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con35()
    {
        N1 = 35;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con36()
    {
        N1 = 36;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con37()
    {
        N1 = 37;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
    public void con38()
    {
        N1 = 38;
        UnityEngine.PlayerPrefs.SetInt("pla1", N1);
    }
}

/// <summary>
/// Writes the pick for key "pla22", which both battle classes read as the second opponent pick (n2)
/// and which also indexes ene.
/// </summary>
public class chose2Pla22 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Copy of the last value written. The saved key, not this field, is what the battle reads.
    /// </summary>
    public int N1;
    // Start is called before the first frame update
    void Start()
    {
        // Writing 0 here means the second opponent stays unpicked until a con method runs, even if
        // an earlier session stored one. A 0 gives index -1 in the battle.
        N1 = 0;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    /// <summary>
    /// Each method stores its own number, 1 through 38, so con1 maps to ene[0] and con38 to
    /// ene[37].
    /// </summary>
    public void con1()
    {
        N1 = 1;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con2()
    {
        N1 = 2;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con3()
    {
        N1 = 3;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con4()
    {
        N1 = 4;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con5()
    {
        N1 = 5;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con6()
    {
        N1 = 6;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con7()
    {
        N1 = 7;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con8()
    {
        N1 = 8;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con9()
    {
        N1 = 9;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con10()
    {
        N1 = 10;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con11()
    {
        N1 = 11;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con12()
    {
        N1 = 12;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con13()
    {
        N1 = 13;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con14()
    {
        N1 = 14;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con15()
    {
        N1 = 15;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con16()
    {
        N1 = 16;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con17()
    {
        N1 = 17;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con18()
    {
        N1 = 18;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con19()
    {
        N1 = 19;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con20()
    {
        N1 = 20;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con21()
    {
        N1 = 21;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con22()
    {
        N1 = 22;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con23()
    {
        N1 = 23;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con24()
    {
        N1 = 24;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con25()
    {
        N1 = 25;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con26()
    {
        N1 = 26;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con27()
    {
        N1 = 27;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con28()
    {
        N1 = 28;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con29()
    {
        N1 = 29;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con30()
    {
        N1 = 30;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con31()
    {
        N1 = 31;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con32()
    {
        N1 = 32;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con33()
    {
        N1 = 33;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con34()
    {
        N1 = 34;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con35()
    {
        N1 = 35;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con36()
    {
        N1 = 36;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    public void con37()
    {
        N1 = 37;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
    /// <summary>
    /// Calls can repeat or come in any order. Only the last write before the battle scene starts
    /// counts, because the battle reads the key once in Start.
    /// </summary>
    public void con38()
    {
        N1 = 38;
        UnityEngine.PlayerPrefs.SetInt("pla22", N1);
    }
}

/*
 * Records the player's fighter pick under the PlayerPrefs key pla1. Start writes 0 when the picker
 * first runs in a scene, and each conN handler writes N, from 1 to 38. The value goes through
 * PlayerPrefs, so it outlives the scene that wrote it.
 */
using UnityEngine;

/// <summary>
/// Writes the pick for key "pla1", which every battle class reads as the player's own fighter
/// (k).
/// </summary>
public class chosePla1 : MonoBehaviour
{
    /// <summary>
    /// Holds the last value written; nothing in this class reads it back.
    /// </summary>
    public int N1;
    // Start is called before the first frame update
    void Start()
    {
        // Any pick left from an earlier visit is replaced with 0 when this scene's picker starts,
        // and stays 0 until a button is pressed.
        N1 = 0;
        PlayerPrefs.SetInt("pla1", N1);
    }
    /// <summary>
    /// Each conN stores its value at once, so the latest press wins: con3 then con7 leaves pla1 at
    /// 7.
    /// </summary>
    public void con1()
    {
        N1 = 1;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con2()
    {
        N1 = 2;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con3()
    {
        N1 = 3;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con4()
    {
        N1 = 4;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con5()
    {
        N1 = 5;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con6()
    {
        N1 = 6;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con7()
    {
        N1 = 7;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con8()
    {
        N1 = 8;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con9()
    {
        N1 = 9;
        PlayerPrefs.SetInt("pla1", N1);
    }
    /// <summary>
    /// The pattern goes on unchanged: the number in the handler's name is the value written.
    /// </summary>
    public void con10()
    {
        N1 = 10;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con11()
    {
        N1 = 11;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con12()
    {
        N1 = 12;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con13()
    {
        N1 = 13;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con14()
    {
        N1 = 14;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con15()
    {
        N1 = 15;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con16()
    {
        N1 = 16;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con17()
    {
        N1 = 17;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con18()
    {
        N1 = 18;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con19()
    {
        N1 = 19;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con20()
    {
        N1 = 20;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con21()
    {
        N1 = 21;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con22()
    {
        N1 = 22;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con23()
    {
        N1 = 23;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con24()
    {
        N1 = 24;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con25()
    {
        N1 = 25;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con26()
    {
        N1 = 26;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con27()
    {
        N1 = 27;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con28()
    {
        N1 = 28;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con29()
    {
        N1 = 29;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con30()
    {
        N1 = 30;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con31()
    {
        N1 = 31;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con32()
    {
        N1 = 32;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con33()
    {
        N1 = 33;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con34()
    {
        N1 = 34;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con35()
    {
        N1 = 35;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con36()
    {
        N1 = 36;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con37()
    {
        N1 = 37;
        PlayerPrefs.SetInt("pla1", N1);
    }
    /// <summary>
    /// con38 writes the highest value, 38.
    /// </summary>
    public void con38()
    {
        N1 = 38;
        PlayerPrefs.SetInt("pla1", N1);
    }
}

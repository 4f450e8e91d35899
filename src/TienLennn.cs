using UnityEngine;

/// <summary>
/// Shows one stage button per unlocked stage. The count comes from the "tiepp" key.
/// </summary>
public class TienLennn : MonoBehaviour
{
   public static int Len;
    public GameObject[] but;

    public float l;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("tiepp"))
        {
            Len = PlayerPrefs.GetInt("tiepp");
        }
        else
        {
            // With no saved progress, only the first button is shown.
            Len = 1;
        }
       // Len counts buttons to enable, starting from index 0. A "tiepp" value larger than
       // but.Length throws partway, after the earlier buttons are shown. Buttons past Len are
       // never hidden here, so they must start inactive.
       for( int k = 0; k < Len; k ++)
        {
            but[k].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the static Len every frame so it shows in the inspector, since static fields do
        // not appear there.
        l = Len;
    }
}

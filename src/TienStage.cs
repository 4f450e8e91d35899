using UnityEngine;

public class TienStage : MonoBehaviour   // script nay giup hien thi Level nnao qua dc roi, va level nao chua qua
{
    /// <summary>
    /// Static, so it outlives this scene and any script can change it. Start overwrites it from
    /// PlayerPrefs each time.
    /// </summary>
    public static int Len;  // so de ktra level
    public GameObject[] but;    // mang chua the level

    /// <summary>
    /// Follows Len every frame.
    /// </summary>
    public float l; // so Len doi sang kieu float
	// Use this for initialization
	void Start () {
        // dieu chinh so level nao qua dc roi
        if (PlayerPrefs.HasKey("tiepp"))    // neu co key tiep(tiếp tục game)
        {
            // neu da/dc qua level
            Len = PlayerPrefs.GetInt("tiepp"); // lay so so qua level gan day nhat
        }
        else
        {
            // neu chua /dc qua level
            Len = 1; // -> 1
        }
        // Kich hoat the level
        for (int n = 0; n < Len; n++)
        {
            // Needs Len <= but.Length. For example, "tiepp" = 3 shows cards 0, 1 and 2.
            but[n].SetActive(true);
        }
	}

    void Update()
    {
        l = Len;
    }
}

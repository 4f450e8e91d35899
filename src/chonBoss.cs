using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the picture for the stage chosen in bangIm.
/// </summary>
public class chonBoss : MonoBehaviour
{
    public Sprite[] anh;
    public int n;
    public Image im;
    
    // Start is called before the first frame update
    void Start()
    {
       n = PlayerPrefs.GetInt("sprit");
      
        // The stage number is 1-based. A value of 0 or one above anh.Length throws.
        im.sprite = anh[n - 1];
    }

  
}

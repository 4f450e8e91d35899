using UnityEngine;
using UnityEngine.UI;

public class chonDich : MonoBehaviour       // script nay hien thi avt cua man dich ma chung ta danh
{
    public Sprite[] anh; // avt man dich, theo thu tu level
    public int n; // kiem tra vao man nao
    public Image im;

	// Use this for initialization
	void Start () {
        n = PlayerPrefs.GetInt("stage");
        // "stage" is 1-based: level 1 shows anh[0]. A missing key gives 0.
        im.sprite = anh[n-1];
	}
}

/*
 * Gives this object a random sprite from spi and a random uniform size, and records which way Chu
 * faces. Each frame it then re-rolls the velocity, so the object drifts that way with vertical
 * jitter.
 */
using UnityEngine;

public class DanUta : MonoBehaviour {

	private Rigidbody2D mybody;
    public GameObject Chu;
    public string ten;
    public float speed;
    public float jump;
    public float scale;
    public Sprite[] spi;
    public int k;
    public bool Phai;

	// Use this for initialization
	void Start () {
        Chu = GameObject.Find(ten);
        if(Chu.transform.localScale.x > 0)
        {
            Phai = true;
        }
        else
        {
            Phai = false;
        }
        // The integer Random.Range excludes its upper bound, so k is 0 or 1 and spi needs at least
        // two sprites.
        k = Random.Range(0, 2);
        scale = Random.Range(0.3f, 1f);
        mybody = GetComponent<Rigidbody2D>();
        GetComponent<SpriteRenderer>().sprite = spi[k];
        transform.localScale = new Vector3(scale, scale, 1);
    }
	
	// Update is called once per frame
	void Update () {
        Destroy(gameObject, 9);
        if (Phai)
        {
            speed = Random.Range(1f, 5f);
        }
        else
        {
            speed = Random.Range(-1f, -5f);
        }
        jump = Random.Range(-5f, 5f);
        mybody.velocity = new Vector2(speed, jump);
	}
}

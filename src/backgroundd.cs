using UnityEngine;

public class backgroundd : MonoBehaviour
{
    public GameObject[] backk;
    public int n;
    // Start is called before the first frame update
    void Start()
    {
        // The int overload excludes the upper bound, so n is 1 to 4 and backk needs at least four
        // entries.
        n = Random.Range(1, 5);

        Instantiate(backk[n-1], new Vector3(0,0,backk[n-1].transform.position.z), Quaternion.identity);
    }
}

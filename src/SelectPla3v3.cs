/*
 * Reads six one-based choices from PlayerPrefs. After a quarter second it spawns three prefabs at
 * plaa and three from ene at enee, then after 2.5 more seconds it spawns the contr entry picked by
 * the first choice. Every stored value must lie between 1 and the length of the array it indexes,
 * because each lookup subtracts 1.
 */
using System.Collections;
using UnityEngine;

public class SelectPla3v3 : MonoBehaviour
{

    public GameObject[] pla, pla2, ene;
    public GameObject[] contr;
    public int k, k2, k3;
    public int n, n2, n3;
    public Transform plaa, enee;

    // Start is called before the first frame update
    void Start()
    {
        k = PlayerPrefs.GetInt("pla1");
        k2 = PlayerPrefs.GetInt("pla11");
        k3 = PlayerPrefs.GetInt("pla3");
        n = PlayerPrefs.GetInt("pla2");
        n2 = PlayerPrefs.GetInt("pla22");
        n3 = PlayerPrefs.GetInt("pla32");
        StartCoroutine(Chienn());
    }

    IEnumerator Chienn()
    {
        yield return new WaitForSeconds(0.25f);
        Instantiate(pla[k - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla[k - 1].transform.position.z), Quaternion.identity);
        Instantiate(pla2[k2 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k2 - 1].transform.position.z), Quaternion.identity);
        // The third choice also indexes pla2, the same array as the second, so both draw from one
        // prefab list.
        Instantiate(pla2[k3 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k3 - 1].transform.position.z), Quaternion.identity);
        Instantiate(ene[n - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n - 1].transform.position.z), Quaternion.identity);
        Instantiate(ene[n2 - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n2 - 1].transform.position.z), Quaternion.identity);
        Instantiate(ene[n3 - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n3 - 1].transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(2.5f);
        // This runs 2.75 seconds after Start: 0.25 plus 2.5.
        Instantiate(contr[k - 1], transform.position, Quaternion.identity);
    }
}

/*
 * Reads four one-based choice numbers from PlayerPrefs. After a quarter second, a coroutine spawns
 * one prefab from pla and one from pla2 at plaa, and two from ene at enee. After 2.5 more seconds
 * it spawns the contr entry picked by the first choice. A saved 3 selects element 2.
 */
using System.Collections;
using UnityEngine;

public class SelectPla2v2 : MonoBehaviour
{

    public GameObject[] pla, pla2, ene, contr;
    public int k, k2;
    public int n, n2;
    public Transform plaa, enee;

    // Start is called before the first frame update
    void Start()
    {
        k = PlayerPrefs.GetInt("pla1");
        k2 = PlayerPrefs.GetInt("pla11");
        n = PlayerPrefs.GetInt("pla2");
        n2 = PlayerPrefs.GetInt("pla22");
        StartCoroutine(Chienn());
    }


    IEnumerator Chienn()
    {
        yield return new WaitForSeconds(0.25f);
        // Keeps the prefab's own z, so only x and y follow the spawn point.
        Instantiate(pla[k - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla[k - 1].transform.position.z), Quaternion.identity);
        Instantiate(pla2[k2 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k2 - 1].transform.position.z), Quaternion.identity);
        Instantiate(ene[n - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n - 1].transform.position.z), Quaternion.identity);
        Instantiate(ene[n2 - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n2 - 1].transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(2.5f);
        Instantiate(contr[k - 1], transform.position, Quaternion.identity);
    }
}

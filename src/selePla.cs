/*
 * Reads two saved choices, "pla1" into k and "pla2" into n. After 0.25 seconds it spawns player
 * prefab k at cekk and enemy prefab n at check, each at its prefab's own depth. After another 2.5
 * seconds it spawns control prefab k at this object's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class selePla : MonoBehaviour
{
    public GameObject[] pla;
    public GameObject[] ene;
    public GameObject[] contr;
    public int k;
    public int n;
    public Transform check;
    public Transform cekk;
    void Start()
    {
        k = PlayerPrefs.GetInt("pla1");
        n = PlayerPrefs.GetInt("pla2");
        StartCoroutine(Chienn());
    }

    IEnumerator Chienn(){

        yield return new WaitForSeconds(0.25f);
        // The stored values count from 1, so a saved 1 selects pla[0].
        Instantiate(pla[k-1], new Vector3(cekk.transform.position.x,cekk.transform.position.y,pla[k-1].transform.position.z), Quaternion.identity);
        Instantiate(ene[n-1], new Vector3(check.transform.position.x,check.transform.position.y,ene[n-1].transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(2.5f);
        Instantiate(contr[k-1], transform.position, Quaternion.identity);
    }
}

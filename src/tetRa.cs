/*
 * One second after Start, spawns the first three prefabs of Inst together at the fixed point
 * (-7.02, -4.29, 0); Inst must hold at least three entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tetRa : MonoBehaviour
{
    public GameObject[] Inst;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Ra());
    }

IEnumerator Ra(){
        yield return new WaitForSeconds(1);
        Instantiate(Inst[0], new Vector3(-7.02f, -4.29f, 0), Quaternion.identity);
        Instantiate(Inst[1], new Vector3(-7.02f, -4.29f, 0), Quaternion.identity);
        Instantiate(Inst[2], new Vector3(-7.02f, -4.29f, 0), Quaternion.identity);
    }
}

/*
 * Sets up a fight from two saved choices. "pla1" picks the player prefab pla[k - 1], placed at
 * cekk, and "sprit" picks which Adv method spawns an enemy set from ene at check. After 2.5
 * seconds Chienn adds contr[k - 1], the entry paired with the same player index, at this object's
 * own position. bangIm stores "sprit" as 1 to 33 before loading its ten scene. Every spawn takes x
 * and y from a marker Transform but keeps the prefab's own z, so depth set on the prefab survives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelecImp: MonoBehaviour
{
    /// <summary>
    /// Player prefabs indexed by the 1-based "pla1" value minus one, so pla1 = 3 spawns pla[2].
    /// contr is read with the same index and must line up entry for entry.
    /// </summary>
    public GameObject[] pla;
    /// <summary>
    /// Spawned by Chienn, so it needs an entry for every k that pla can be given.
    /// </summary>
    public GameObject[] contr;
    /// <summary>
    /// Enemy prefabs shared by the Adv methods. The highest index used is 35, in Adv28 and Adv29,
    /// so those stages need at least 36 entries or the array access throws.
    /// </summary>
    public GameObject[] ene;
    /// <summary>
    /// Start overwrites any Inspector value with "pla1", and Chienn reads it again after the delay.
    /// </summary>
    public int k;
    /// <summary>
    /// Stage number from "sprit". Only 1 to 31 select an Adv method in Start.
    /// </summary>
    public int n;
    /// <summary>
    /// Enemy spawn marker: only its x and y are used.
    /// </summary>
    public Transform check;
    /// <summary>
    /// Player spawn marker, used the same way as check.
    /// </summary>
    public Transform cekk;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key. With no "pla1" saved, k - 1 is -1, the pla lookup on
        // the next line throws, and Start ends before the enemies or Chienn are started.
        k = PlayerPrefs.GetInt("pla1");
        // Read as a plain number and not checked against any range. bangIm stores 0 in its Start
        // and 1 to 33 from its buttons.
        n = PlayerPrefs.GetInt("sprit");
      
        // Example: pla1 = 2 with cekk at (4, -1) spawns pla[1] at (4, -1, z of the pla[1] prefab),
        // with identity rotation rather than the prefab's own.
        Instantiate(pla[k - 1], new Vector3(cekk.transform.position.x, cekk.transform.position.y, pla[k - 1].transform.position.z), Quaternion.identity);
        // No default branch: 0, or the 32 and 33 that bangIm's Adv32 and Adv33 store, match no
        // case. Then no enemies spawn, while the player and the delayed controller still do.
        switch (n)
        {
            case 1:
                Adv1();
                break;
            case 2:
                Adv2();
                break;
            case 3:
                Adv3();
                break;
            case 4:
                Adv4();
                break;
            case 5:
                Adv5();
                break;
            case 6:
                Adv6();
                break;
            case 7:
                Adv7();
                break;
            case 8:
                Adv8();
                break;
            case 9:
                Adv9();
                break;
            case 10:
                Adv10();
                break;
            case 11:
                Adv11();
                break;
            case 12:
                Adv12();
                break;
            case 13:
                Adv13();
                break;
            case 14:
                Adv14();
                break;
            case 15:
                Adv15();
                break;
            case 16:
                Adv16();
                break;
            case 17:
                Adv17();
                break;
            case 18:
                Adv18();
                break;
            case 19:
                Adv19();
                break;
            case 20:
                Adv20();
                break;
            case 21:
                Adv21();
                break;
            case 22:
                Adv22();
                break;
            case 23:
                Adv23();
                break;
            case 24:
                Adv24();
                break;
            case 25:
                Adv25();
                break;
            case 26:
                Adv26();
                break;
            case 27:
                Adv27();
                break;
            case 28:
                Adv28();
                break;
            case 29:
                Adv29();
                break;
            case 30:
                Adv30();
                break;
            case 31:
                Adv31();
                break;
        }
        // Started after all spawns. The coroutine belongs to this component and stops if its
        // object is disabled or destroyed before the delay ends.
        StartCoroutine(Chienn());
       
    }
    /// <summary>
    /// Delayed spawn of the contr entry paired with the chosen player.
    /// </summary>
    IEnumerator Chienn()
    {
        // WaitForSeconds counts scaled time, so a pause that sets Time.timeScale to 0, as Paume
        // does, holds this spawn back until play resumes.
        yield return new WaitForSeconds(2.5f);
        // Reads k when the wait ends, not when Start ran. Spawns at this object's position with
        // identity rotation, not at cekk.
        Instantiate(contr[k - 1], transform.position, Quaternion.identity);
    }
    /// <summary>
    /// Each Adv method spawns a fixed set in the order listed, all at check's x and y with each
    /// prefab's own z. Being public, any one can also be called from outside, which adds its set on
    /// top of whatever Start already spawned.
    /// </summary>
    public void Adv1()
    {

        // Adv1 example: with check at (6, 0), ene[2] and then ene[0] both appear at (6, 0), each
        // at its own prefab depth.
        Instantiate(ene[2], new Vector3(check.transform.position.x, check.transform.position.y, ene[2].transform.position.z), Quaternion.identity);
        Instantiate(ene[0], new Vector3(check.transform.position.x, check.transform.position.y, ene[0].transform.position.z), Quaternion.identity);

    }
    public void Adv2()
    {
        Instantiate(ene[12], new Vector3(check.transform.position.x, check.transform.position.y, ene[12].transform.position.z), Quaternion.identity);
        Instantiate(ene[11], new Vector3(check.transform.position.x, check.transform.position.y, ene[11].transform.position.z), Quaternion.identity);

    }
    public void Adv3()
    {
        Instantiate(ene[13], new Vector3(check.transform.position.x, check.transform.position.y, ene[13].transform.position.z), Quaternion.identity);
        Instantiate(ene[7], new Vector3(check.transform.position.x, check.transform.position.y, ene[7].transform.position.z), Quaternion.identity);
    }
    public void Adv4()
    {
        // Adv4, Adv5 and Adv6 open with ene[2] as Adv1 does and differ only in the second prefab.
        Instantiate(ene[2], new Vector3(check.transform.position.x, check.transform.position.y, ene[2].transform.position.z), Quaternion.identity);
        Instantiate(ene[9], new Vector3(check.transform.position.x, check.transform.position.y, ene[9].transform.position.z), Quaternion.identity);
    }
    public void Adv5()
    {
        Instantiate(ene[2], new Vector3(check.transform.position.x, check.transform.position.y, ene[2].transform.position.z), Quaternion.identity);
        Instantiate(ene[5], new Vector3(check.transform.position.x, check.transform.position.y, ene[5].transform.position.z), Quaternion.identity);
    }
    public void Adv6()
    {
        Instantiate(ene[2], new Vector3(check.transform.position.x, check.transform.position.y, ene[2].transform.position.z), Quaternion.identity);
        Instantiate(ene[3], new Vector3(check.transform.position.x, check.transform.position.y, ene[3].transform.position.z), Quaternion.identity);
    }
    public void Adv7()
    {
        Instantiate(ene[9], new Vector3(check.transform.position.x, check.transform.position.y, ene[9].transform.position.z), Quaternion.identity);
        Instantiate(ene[10], new Vector3(check.transform.position.x, check.transform.position.y, ene[10].transform.position.z), Quaternion.identity);
    }
    public void Adv8()
    {
        // Adv8 and Adv9 share ene[6]. Adv8 pairs it with ene[14], which Adv19 also uses.
        Instantiate(ene[6], new Vector3(check.transform.position.x, check.transform.position.y, ene[6].transform.position.z), Quaternion.identity);
        Instantiate(ene[14], new Vector3(check.transform.position.x, check.transform.position.y, ene[14].transform.position.z), Quaternion.identity);
    }
    public void Adv9()
    {
        Instantiate(ene[6], new Vector3(check.transform.position.x, check.transform.position.y, ene[6].transform.position.z), Quaternion.identity);
        Instantiate(ene[8], new Vector3(check.transform.position.x, check.transform.position.y, ene[8].transform.position.z), Quaternion.identity);
    }
    public void Adv10()
    {
        Instantiate(ene[15], new Vector3(check.transform.position.x, check.transform.position.y, ene[15].transform.position.z), Quaternion.identity);
        Instantiate(ene[16], new Vector3(check.transform.position.x, check.transform.position.y, ene[16].transform.position.z), Quaternion.identity);
    }
    public void Adv11()
    {
        // Adv11 is one of three sets that spawn three enemies, with Adv21 and Adv31. Every other
        // set spawns two.
        Instantiate(ene[17], new Vector3(check.transform.position.x, check.transform.position.y, ene[17].transform.position.z), Quaternion.identity);
        Instantiate(ene[18], new Vector3(check.transform.position.x, check.transform.position.y, ene[18].transform.position.z), Quaternion.identity);
        Instantiate(ene[19], new Vector3(check.transform.position.x, check.transform.position.y, ene[19].transform.position.z), Quaternion.identity);
    }
    public void Adv12()
    {
        // ene[24] and ene[25] come back in Adv31 with ene[5] added.
        Instantiate(ene[24], new Vector3(check.transform.position.x, check.transform.position.y, ene[24].transform.position.z), Quaternion.identity);
        Instantiate(ene[25], new Vector3(check.transform.position.x, check.transform.position.y, ene[25].transform.position.z), Quaternion.identity);
    }
    public void Adv13()
    {
        Instantiate(ene[21], new Vector3(check.transform.position.x, check.transform.position.y, ene[21].transform.position.z), Quaternion.identity);
        Instantiate(ene[15], new Vector3(check.transform.position.x, check.transform.position.y, ene[15].transform.position.z), Quaternion.identity);
    }
    public void Adv14()
    {
        Instantiate(ene[16], new Vector3(check.transform.position.x, check.transform.position.y, ene[16].transform.position.z), Quaternion.identity);
        Instantiate(ene[18], new Vector3(check.transform.position.x, check.transform.position.y, ene[18].transform.position.z), Quaternion.identity);
    }
    public void Adv15()
    {
        Instantiate(ene[16], new Vector3(check.transform.position.x, check.transform.position.y, ene[16].transform.position.z), Quaternion.identity);
        Instantiate(ene[20], new Vector3(check.transform.position.x, check.transform.position.y, ene[20].transform.position.z), Quaternion.identity);
    }
    public void Adv16()
    {
        // ene[8] also appears in Adv9, while ene[23] is used only here.
        Instantiate(ene[8], new Vector3(check.transform.position.x, check.transform.position.y, ene[8].transform.position.z), Quaternion.identity);
        Instantiate(ene[23], new Vector3(check.transform.position.x, check.transform.position.y, ene[23].transform.position.z), Quaternion.identity);
    }
    public void Adv17()
    {
        Instantiate(ene[4], new Vector3(check.transform.position.x, check.transform.position.y, ene[4].transform.position.z), Quaternion.identity);
        Instantiate(ene[28], new Vector3(check.transform.position.x, check.transform.position.y, ene[28].transform.position.z), Quaternion.identity);
    }
    public void Adv18()
    {
        Instantiate(ene[26], new Vector3(check.transform.position.x, check.transform.position.y, ene[26].transform.position.z), Quaternion.identity);
        Instantiate(ene[27], new Vector3(check.transform.position.x, check.transform.position.y, ene[27].transform.position.z), Quaternion.identity);
    }
    public void Adv19()
    {
        Instantiate(ene[14], new Vector3(check.transform.position.x, check.transform.position.y, ene[14].transform.position.z), Quaternion.identity);
        Instantiate(ene[15], new Vector3(check.transform.position.x, check.transform.position.y, ene[15].transform.position.z), Quaternion.identity);
    }
    public void Adv20()
    {
        Instantiate(ene[16], new Vector3(check.transform.position.x, check.transform.position.y, ene[16].transform.position.z), Quaternion.identity);
        Instantiate(ene[10], new Vector3(check.transform.position.x, check.transform.position.y, ene[10].transform.position.z), Quaternion.identity);
    }
    public void Adv21()
    {
        // Adv21 is Adv7's pair ene[9] and ene[10], in reverse order, plus ene[22].
        Instantiate(ene[10], new Vector3(check.transform.position.x, check.transform.position.y, ene[10].transform.position.z), Quaternion.identity);
        Instantiate(ene[9], new Vector3(check.transform.position.x, check.transform.position.y, ene[9].transform.position.z), Quaternion.identity);
        Instantiate(ene[22], new Vector3(check.transform.position.x, check.transform.position.y, ene[22].transform.position.z), Quaternion.identity);
    }
    public void Adv22()
    {
        Instantiate(ene[4], new Vector3(check.transform.position.x, check.transform.position.y, ene[4].transform.position.z), Quaternion.identity);
        Instantiate(ene[29], new Vector3(check.transform.position.x, check.transform.position.y, ene[29].transform.position.z), Quaternion.identity);

    }
    public void Adv23()
    {
        // Adv22 to Adv28 form a chain where each set shares one prefab with the next. Adv23 uses
        // ene[29] and ene[30], Adv24 uses ene[30] and ene[31], and so on up to ene[35] in Adv28.
        Instantiate(ene[29], new Vector3(check.transform.position.x, check.transform.position.y, ene[29].transform.position.z), Quaternion.identity);
        Instantiate(ene[30], new Vector3(check.transform.position.x, check.transform.position.y, ene[30].transform.position.z), Quaternion.identity);
    }
    public void Adv24()
    {
        Instantiate(ene[30], new Vector3(check.transform.position.x, check.transform.position.y, ene[30].transform.position.z), Quaternion.identity);
        Instantiate(ene[31], new Vector3(check.transform.position.x, check.transform.position.y, ene[31].transform.position.z), Quaternion.identity);
    }
    public void Adv25()
    {
        Instantiate(ene[31], new Vector3(check.transform.position.x, check.transform.position.y, ene[31].transform.position.z), Quaternion.identity);
        Instantiate(ene[32], new Vector3(check.transform.position.x, check.transform.position.y, ene[32].transform.position.z), Quaternion.identity);
    }
    public void Adv26()
    {
        Instantiate(ene[32], new Vector3(check.transform.position.x, check.transform.position.y, ene[32].transform.position.z), Quaternion.identity);
        Instantiate(ene[33], new Vector3(check.transform.position.x, check.transform.position.y, ene[33].transform.position.z), Quaternion.identity);

    }
    public void Adv27()
    {
        Instantiate(ene[33], new Vector3(check.transform.position.x, check.transform.position.y, ene[33].transform.position.z), Quaternion.identity);
        Instantiate(ene[34], new Vector3(check.transform.position.x, check.transform.position.y, ene[34].transform.position.z), Quaternion.identity);

    }
    public void Adv28()
    {
        Instantiate(ene[34], new Vector3(check.transform.position.x, check.transform.position.y, ene[34].transform.position.z), Quaternion.identity);
        Instantiate(ene[35], new Vector3(check.transform.position.x, check.transform.position.y, ene[35].transform.position.z), Quaternion.identity);
    }
    public void Adv29()
    {
        // ene[35] ends the chain here, paired with ene[10], which Adv7, Adv20, Adv21 and Adv30
        // also spawn.
        Instantiate(ene[35], new Vector3(check.transform.position.x, check.transform.position.y, ene[35].transform.position.z), Quaternion.identity);
        Instantiate(ene[10], new Vector3(check.transform.position.x, check.transform.position.y, ene[10].transform.position.z), Quaternion.identity);

    }
    public void Adv30()
    {
        Instantiate(ene[10], new Vector3(check.transform.position.x, check.transform.position.y, ene[10].transform.position.z), Quaternion.identity);
        // Adv30 reuses ene[10] and ene[4]; ene[4] also opens Adv17 and Adv22.
        Instantiate(ene[4], new Vector3(check.transform.position.x, check.transform.position.y, ene[4].transform.position.z), Quaternion.identity);
    }
    public void Adv31()
    {
        // Adv31 is the highest stage Start handles. ene[5] spawns first, then the ene[24] and
        // ene[25] pair.
        Instantiate(ene[5], new Vector3(check.transform.position.x, check.transform.position.y, ene[5].transform.position.z), Quaternion.identity);
        Instantiate(ene[24], new Vector3(check.transform.position.x, check.transform.position.y, ene[24].transform.position.z), Quaternion.identity);
        Instantiate(ene[25], new Vector3(check.transform.position.x, check.transform.position.y, ene[25].transform.position.z), Quaternion.identity);
    }
}

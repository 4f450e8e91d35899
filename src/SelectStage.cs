/*
 * Spawns the player's character, a companion bot and one enemy for the current level when the
 * scene starts. Start reads the chosen character number and level number from PlayerPrefs and
 * places the player prefab at cekk at once. It then launches two coroutines that run side by side:
 * Chienn adds the bot after 2.5 seconds, and the AdvN chosen by the level number adds that level's
 * enemy after 30 seconds. Both waits count from Start in scaled game time. The character number
 * picks from pla and contr, and the level number picks from ene, both counting from 1.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One character number indexes both pla and contr, so each selectable character needs a prefab in
/// the same slot of both arrays.
/// </summary>
public class SelectStage : MonoBehaviour   // script nay ns tat ca cac nhan vat nguoi choi, bot, enemy xuat hien theo Level hien tai
{
    public GameObject[] pla;    // tat ca cac nhan vat cua nguoi choi
    public GameObject[] contr;  // tat ca cac nhan vat luc dau cua bot
    /// <summary>
    /// AdvN reads slot N - 1, so a level number n needs at least n entries here.
    /// </summary>
    public GameObject[] ene;    // tat ca cac nhan vat luc dau cua enemy

    /// <summary>
    /// Set in Start and read again by Chienn after its wait, so a change to this field before the
    /// 2.5 seconds end changes which bot appears.
    /// </summary>
    public int k;   // so de phan bien nhan vat nguoi choi dang dc chon
    /// <summary>
    /// Only read in Start: values 1 to 31 start an enemy coroutine, and any other value, including
    /// 0 from a missing key, spawns no enemy.
    /// </summary>
    public int n;   // so de phan bien Level dang o
    /// <summary>
    /// Enemy spawn point: only its x and y are used, and z comes from the enemy prefab.
    /// </summary>
    public Transform check;
    /// <summary>
    /// Player spawn point, used the same way as check: x and y from here, z from the player prefab.
    /// </summary>
    public Transform cekk;

    /// <summary>
    /// Runs once before the first frame, and every delay it starts is timed from this moment.
    /// </summary>
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the stored value must already lie in
        // 1..pla.Length, or pla[k - 1] falls outside the array.
        k = PlayerPrefs.GetInt("pla1"); // nhan id cua nhan vat nguoi choi da chon
        // Read once here, so a later change to the stored level has no effect on this scene.
        n = PlayerPrefs.GetInt("stage");   // nhan id cua level da chon

        // xuat hien nhan vat nguoi choi
        Instantiate(pla[k - 1], new Vector3(cekk.transform.position.x, cekk.transform.position.y, pla[k - 1].transform.position.z), Quaternion.identity);
        // neu n == cac con so tuong ung thi ns xuat hien enemy tuong ung theo ham chay ben duoi
        switch (n)
        {
            // Each case N starts AdvN, which spawns ene[N - 1]; for example, n = 5 runs Adv5, and
            // ene[4] appears 30 seconds later.
            case 1:
                StartCoroutine(Adv1());
                break;

            case 2:
                StartCoroutine(Adv2());
                break;
            case 3:
                StartCoroutine(Adv3());
                break;
            case 4:
                StartCoroutine(Adv4());
                break;
            case 5:
                StartCoroutine(Adv5());
                break;
            case 6:
                StartCoroutine(Adv6());
                break;
            case 7:
                StartCoroutine(Adv7());
                break;
            case 8:
                StartCoroutine(Adv8());
                break;
            case 9:
                StartCoroutine(Adv9());
                break;
            case 10:
                StartCoroutine(Adv10());
                break;
            case 11:
                StartCoroutine(Adv11());
                break;
            case 12:
                StartCoroutine(Adv12());
                break;
            case 13:
                StartCoroutine(Adv13());
                break;
            case 14:
                StartCoroutine(Adv14());
                break;
            case 15:
                StartCoroutine(Adv15());
                break;
            case 16:
                StartCoroutine(Adv16());
                break;
            case 17:
                StartCoroutine(Adv17());
                break;
            case 18:
                StartCoroutine(Adv18());
                break;
            case 19:
                StartCoroutine(Adv19());
                break;
            case 20:
                StartCoroutine(Adv20());
                break;
            case 21:
                StartCoroutine(Adv21());
                break;
            case 22:
                StartCoroutine(Adv22());
                break;
            case 23:
                StartCoroutine(Adv23());
                break;
            case 24:
                StartCoroutine(Adv24());
                break;
            case 25:
                StartCoroutine(Adv25());
                break;
            case 26:
                StartCoroutine(Adv26());
                break;
            case 27:
                StartCoroutine(Adv27());
                break;
            case 28:
                StartCoroutine(Adv28());
                break;
            case 29:
                StartCoroutine(Adv29());
                break;
            case 30:
                StartCoroutine(Adv30());
                break;
            // Case 31 is the highest handled, and with no default branch any level above 31 gets
            // no enemy, though the bot still spawns.
            case 31:
                StartCoroutine(Adv31());
                break;
        }

        // xuat hien bot
        StartCoroutine(Chienn());
    }


    /// <summary>
    /// Started in the same frame as the enemy coroutine, but its 2.5-second wait is shorter, so the
    /// bot appears 27.5 seconds before the enemy.
    /// </summary>
    IEnumerator Chienn()
    {
        // nghi 2.5s
        yield return new WaitForSeconds(2.5f);
        // Unlike the player and enemy spawns, this uses this object's full position, z included,
        // with the bot from the same slot as the chosen character.
        Instantiate(contr[k-1], this.transform.position, Quaternion.identity);

    }

    // Cac ham IEnumerator o ben duoi theo cac Level da xet o Stage

    IEnumerator Adv1()
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the enemy does not
        // appear; destroying or disabling this object before the wait ends cancels the spawn.
        yield return new WaitForSeconds(30);
        // Takes x and y from check but keeps the prefab's own z, so the enemy's depth is set by
        // the prefab rather than by the spawn point.
        Instantiate(ene[0], new Vector3(check.transform.position.x, check.transform.position.y, ene[0].transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// Same pattern as Adv1 with the next slot: level 2 spawns ene[1].
    /// </summary>
    IEnumerator Adv2()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[1], new Vector3(check.transform.position.x, check.transform.position.y, ene[1].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv3()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[2], new Vector3(check.transform.position.x, check.transform.position.y, ene[2].transform.position.z), Quaternion.identity);
    }

    /// <summary>
    /// Each AdvN differs from its neighbours only in the slot it reads, and that slot is always N -
    /// 1.
    /// </summary>
    IEnumerator Adv4()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[3], new Vector3(check.transform.position.x, check.transform.position.y, ene[3].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv5()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[4], new Vector3(check.transform.position.x, check.transform.position.y, ene[4].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv6()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[5], new Vector3(check.transform.position.x, check.transform.position.y, ene[5].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv7()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[6], new Vector3(check.transform.position.x, check.transform.position.y, ene[6].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv8()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[7], new Vector3(check.transform.position.x, check.transform.position.y, ene[7].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv9()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[8], new Vector3(check.transform.position.x, check.transform.position.y, ene[8].transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// Level 10 maps to ene[9], the tenth entry of the array.
    /// </summary>
    IEnumerator Adv10()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[9], new Vector3(check.transform.position.x, check.transform.position.y, ene[9].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv11()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[10], new Vector3(check.transform.position.x, check.transform.position.y, ene[10].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv12()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[11], new Vector3(check.transform.position.x, check.transform.position.y, ene[11].transform.position.z), Quaternion.identity);
    }

    IEnumerator Adv13()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[12], new Vector3(check.transform.position.x, check.transform.position.y, ene[12].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv14()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[13], new Vector3(check.transform.position.x, check.transform.position.y, ene[13].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv15()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[14], new Vector3(check.transform.position.x, check.transform.position.y, ene[14].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv16()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[15], new Vector3(check.transform.position.x, check.transform.position.y, ene[15].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv17()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[16], new Vector3(check.transform.position.x, check.transform.position.y, ene[16].transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// Same 30-second delay as every other level, so the enemy for level 18 arrives no earlier or
    /// later than the others.
    /// </summary>
    IEnumerator Adv18()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[17], new Vector3(check.transform.position.x, check.transform.position.y, ene[17].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv19()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[18], new Vector3(check.transform.position.x, check.transform.position.y, ene[18].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv20()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[19], new Vector3(check.transform.position.x, check.transform.position.y, ene[19].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv21()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[20], new Vector3(check.transform.position.x, check.transform.position.y, ene[20].transform.position.z), Quaternion.identity);
    }

    IEnumerator Adv22()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[21], new Vector3(check.transform.position.x, check.transform.position.y, ene[21].transform.position.z), Quaternion.identity);
    }

    IEnumerator Adv23()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[22], new Vector3(check.transform.position.x, check.transform.position.y, ene[22].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv24()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[23], new Vector3(check.transform.position.x, check.transform.position.y, ene[23].transform.position.z), Quaternion.identity);
    }

    /// <summary>
    /// Level 25 reads ene[24], so ene must hold at least 25 prefabs for this stage to spawn its
    /// enemy.
    /// </summary>
    IEnumerator Adv25()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[24], new Vector3(check.transform.position.x, check.transform.position.y, ene[24].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv26()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[25], new Vector3(check.transform.position.x, check.transform.position.y, ene[25].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv27()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[26], new Vector3(check.transform.position.x, check.transform.position.y, ene[26].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv28()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[27], new Vector3(check.transform.position.x, check.transform.position.y, ene[27].transform.position.z), Quaternion.identity);
    }

    IEnumerator Adv29()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[28], new Vector3(check.transform.position.x, check.transform.position.y, ene[28].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv30()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[29], new Vector3(check.transform.position.x, check.transform.position.y, ene[29].transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// The last level Start can reach; it reads ene[30], so ene needs 31 entries to cover every
    /// level that switch handles.
    /// </summary>
    IEnumerator Adv31()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[30], new Vector3(check.transform.position.x, check.transform.position.y, ene[30].transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// Reads ene[31], so ene needs 32 entries for this coroutine to spawn anything.
    /// </summary>
    IEnumerator Adv32()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[31], new Vector3(check.transform.position.x, check.transform.position.y, ene[31].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv33()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[32], new Vector3(check.transform.position.x, check.transform.position.y, ene[32].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv34()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[33], new Vector3(check.transform.position.x, check.transform.position.y, ene[33].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv35()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[34], new Vector3(check.transform.position.x, check.transform.position.y, ene[34].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv36()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[35], new Vector3(check.transform.position.x, check.transform.position.y, ene[35].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv37()
    {
        yield return new WaitForSeconds(30);
        Instantiate(ene[36], new Vector3(check.transform.position.x, check.transform.position.y, ene[36].transform.position.z), Quaternion.identity);
    }
    IEnumerator Adv38()
    {
        yield return new WaitForSeconds(30);
        // Reads ene[37], the highest slot used anywhere in this class.
        Instantiate(ene[37], new Vector3(check.transform.position.x, check.transform.position.y, ene[37].transform.position.z), Quaternion.identity);
    }
}

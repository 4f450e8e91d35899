/// <summary>
/// Three-a-side version that reads six 1-based picks once in Start, including "pla3" and "pla32",
/// and spawns from them in a coroutine.
/// </summary>
public class SelectPla3v3 : UnityEngine.MonoBehaviour
{

    public UnityEngine.GameObject[] pla, pla2, ene;
    public UnityEngine.GameObject[] contr;
    public int k, k2, k3;
    public int n, n2, n3;
    public UnityEngine.Transform plaa, enee;

    // Start is called before the first frame update
    void Start()
    {
        k = UnityEngine.PlayerPrefs.GetInt("pla1");
        k2 = UnityEngine.PlayerPrefs.GetInt("pla11");
        k3 = UnityEngine.PlayerPrefs.GetInt("pla3");
        n = UnityEngine.PlayerPrefs.GetInt("pla2");
        n2 = UnityEngine.PlayerPrefs.GetInt("pla22");
        n3 = UnityEngine.PlayerPrefs.GetInt("pla32");
        StartCoroutine(Chienn());
    }

    System.Collections.IEnumerator Chienn()
    {
        yield return new UnityEngine.WaitForSeconds(0.25f);
        // Pick 3 selects element [2]. A pick of 0 gives index -1 and throws, which ends the
        // coroutine, so nothing after it spawns. x and y come from the spawn point, z from the
        // prefab.
        UnityEngine.Object.Instantiate(pla[k - 1], new UnityEngine.Vector3(plaa.transform.position.x, plaa.transform.position.y, pla[k - 1].transform.position.z), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(pla2[k2 - 1], new UnityEngine.Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k2 - 1].transform.position.z), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(pla2[k3 - 1], new UnityEngine.Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k3 - 1].transform.position.z), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(ene[n - 1], new UnityEngine.Vector3(enee.transform.position.x, enee.transform.position.y, ene[n - 1].transform.position.z), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(ene[n2 - 1], new UnityEngine.Vector3(enee.transform.position.x, enee.transform.position.y, ene[n2 - 1].transform.position.z), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(ene[n3 - 1], new UnityEngine.Vector3(enee.transform.position.x, enee.transform.position.y, ene[n3 - 1].transform.position.z), UnityEngine.Quaternion.identity);
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the controller never
        // spawns.
        yield return new UnityEngine.WaitForSeconds(2.5f);
        UnityEngine.Object.Instantiate(contr[k - 1], transform.position, UnityEngine.Quaternion.identity);
    }
}

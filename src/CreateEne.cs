using UnityEngine;

public class CreateEne : MonoBehaviour
{
	public GameObject [] Enemyy;
	public Transform [] cekk;

	// Start is called before the first frame update
	void Start()
	{
		// The repeat interval is drawn once at Start, so every spawn in this scene uses that same
		// interval.
		InvokeRepeating("Taoquan", 3f, Random.Range(1f,2f)); // tạo quả sau 3s, lặp lại trong khoảng 1s đến 2s/lần
	}

	void Taoquan() // quả tạo ngẫu nhiên
	{
		// The integer Random.Range excludes its upper bound. That gives ix 0 or 1 and ik 0 to 2,
		// so cekk needs at least 2 entries and Enemyy at least 3.
		int ix = Random.Range(0, 2);
		int ik = Random.Range(0, 3);
		// Spawns at the chosen point's x and y but keeps the prefab's own z depth.
		Instantiate(Enemyy[ik], new Vector3(cekk[ix].transform.position.x, cekk[ix].transform.position.y, Enemyy[ik].transform.position.z), Quaternion.identity);
	}
}

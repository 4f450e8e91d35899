/*
 * Turns this object toward a target found by tag and sends it straight at it: n of 1 picks "ene",
 * n of 2 picks "pla".
 */
using UnityEngine;
public class Chimm : MonoBehaviour
{
    public GameObject oper;
    public float speed;
    public int n;
    // Start is called before the first frame update
    void Start()
    {
        // Any other n keeps whatever oper was assigned in the inspector.
        if (n == 1)
        {
            oper = GameObject.FindGameObjectWithTag("ene");
        }
        if (n == 2)
        {
            oper = GameObject.FindGameObjectWithTag("pla");
        }

        Vector3 disP = oper.transform.position - transform.position;
        // Atan2 measures from the +x axis, so a target straight above gives 90 degrees.
        float angle = Mathf.Atan2(disP.y, disP.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        // Normalizing makes the flight speed equal speed at any distance.
        GetComponent<Rigidbody2D>().velocity = disP.normalized * speed;
    }

    // Update is called once per frame
    void Update()
    {
        Destroy(this.gameObject, 3f);
        }
}

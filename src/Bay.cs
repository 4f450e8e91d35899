/*
 * Fires this object sideways after a delay, in whichever direction the object named by ten is
 * facing. Start finds that object and mirrors this sprite to match it, then Phong waits de seconds
 * before setting a horizontal velocity of size speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Bay : MonoBehaviour
{
    public GameObject Chu;
    public string ten;
    public float speed;
    public float de;
    // Start is called before the first frame update
    void Start()
    {
        Chu = GameObject.Find(ten);
        if(Chu.transform.localScale.x< 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 1);
        }
        StartCoroutine(Phong());
    }

    void Update()
    {
        // Runs every frame, so the object is removed about 3 seconds after its first Update.
        Destroy(this.gameObject, 3f);
    }

    IEnumerator Phong(){
        yield return new WaitForSeconds(de);
            // Facing is read when the delay ends, not in Start, so an owner that turns during
            // those de seconds decides the launch direction.
            if(Chu.transform.localScale.x > 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);

            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);
            }
        }
}

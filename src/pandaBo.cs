/*
 * After cho seconds, spawns one copy of no at each of the first seven tran positions, while
 * keeping this object's x within -8.4 to 8.4. The object removes itself 1.1 seconds after its
 * first frame, and destroying it also stops the pending spawn coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PandaBo : MonoBehaviour
{
    public Transform[] tran;
    public GameObject no;
    public float cho;

    void Start()
    {
        StartCoroutine(Noo());
    }
    
    void Update()
    {
        // The clamp only changes x; y and z stay as they are.
        if (transform.position.x > 8.4f)
        {
            transform.position = new Vector3(8.4f, transform.position.y, transform.position.z);
        }
        if (transform.position.x < -8.4f)
        {
            transform.position = new Vector3(-8.4f, transform.position.y, transform.position.z);
        }
        // If cho is 1.1 or more, the object is gone before Noo resumes, and nothing spawns.
        Destroy(this.gameObject, 1.1f);
    }

    IEnumerator Noo(){
        yield return new WaitForSeconds(cho);
        // tran must hold at least seven entries.
        Instantiate(no, tran[0].transform.position, Quaternion.identity);
        Instantiate(no, tran[1].transform.position, Quaternion.identity);
        Instantiate(no, tran[2].transform.position, Quaternion.identity);
        Instantiate(no, tran[3].transform.position, Quaternion.identity);
        Instantiate(no, tran[4].transform.position, Quaternion.identity);
        Instantiate(no, tran[5].transform.position, Quaternion.identity);
        Instantiate(no, tran[6].transform.position, Quaternion.identity);
    }
}

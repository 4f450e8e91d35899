/*
 * Drives an enemy that turns toward the player, lunges on a timer, chases when di is set, and
 * reacts to tagged trigger hits. Update flips facing after a half-second delay, runs down the att
 * and hurt timers, and passes the state to the animator through Aniim. Attackk is called
 * repeatedly by InvokeRepeating and sets att, which Update clears after MaxAttTimer seconds. The
 * trigger handlers set hurt, sometimes die, and a knockback velocity; Update clears both flags
 * once hurt has lasted hu seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float speed;
    public bool di = false;
    Rigidbody2D mybody;
    Animator myanim;
    public float ScaleX;
    public float ScaleY;
    public GameObject plaa;
    public bool ground;
    public bool die;
    public bool hurt;
    public bool chet;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public float hu;
    float ht1;
    // Start is called before the first frame update
    void Start()
    {
        // The int overload excludes the upper bound, so speed is a whole number from 7 to 10.
        speed = Random.Range(7, 11);
        ground = true;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        plaa = GameObject.FindGameObjectWithTag("pla");
        // The repeat interval is drawn once, between 0 and 2 seconds, so each enemy keeps its own
        // lunge rhythm after the first one at 0.5 seconds.
        InvokeRepeating("Attackk", 0.5f, Random.Range(0f, 2f));
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame, so the enemy is removed about 7 seconds after its first Update.
        Destroy(this.gameObject, 7f);
        Aniim();
        // A new coroutine starts every frame and each applies its flip 0.5 seconds later, so
        // facing follows the player's side with a half-second lag.
        if (plaa.transform.position.x > transform.position.x)
        {
            StartCoroutine(XOay1());
        }
        else
            StartCoroutine(XOay());
        if (att == true)
        {
            attTimer += Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }
        if (hurt == true)
        {
            ht1 += Time.deltaTime;
            // Clearing die here as well means a launch lasts at most hu seconds; with hu of 0.5,
            // about half a second after a hit the enemy may chase again.
            if (ht1 > hu)
            {
                this.die = false;
                ht1 = 0;
                hurt = false;
            }
        }

        // Chasing needs di set and every hit state off. A positive x scale moves the enemy toward
        // positive x, as the lunge does.
        if (this.die == false && chet == false && hurt == false && di == true)
        {
            if (transform.localScale.x < 0)
            {
                mybody.velocity = new Vector2(-speed, mybody.velocity.y);
            }
            else
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);
            }
        }
    }
    void Aniim()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        // The absolute value lets the animator see the same speed whether the enemy moves left or
        // right.
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", this.die);
        myanim.SetBool("chet", chet);
    }
    void Movee()
    {
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed, mybody.velocity.y);
        }
    }
    /// <summary>
    /// Like the chase in Update, a positive scale pushes toward positive x.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed, mybody.velocity.y);
        }
    }
    IEnumerator XOay()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-ScaleX, ScaleY, 1);
    }
    IEnumerator XOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(ScaleX, ScaleY, 1);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            // Integer Range excludes 9, giving 1 to 8, so the launch branch has a 1 in 8 chance.
            int Rand = Random.Range(1, 9);
            if (Rand == 1)
            {
                this.die = true;
                // Knockback points away from the hitter: enemy at x 3 and hitter at x 1 gives (20,
                // 12), up and to the right.
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(20, 12);
                }
                else
                    mybody.velocity = new Vector2(-20, 12);
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, 0);
                }
                else
                    mybody.velocity = new Vector2(-10, 0);
            }
        }
        // Same rolls and knockback as "danh", without the sound.
        if (col.tag == "cau")
        {
            hurt = true;
            int Rand = Random.Range(1, 9);
            if (Rand == 1)
            {
                this.die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(20, 12);
                }
                else
                    mybody.velocity = new Vector2(-20, 12);
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, 0);
                }
                else
                    mybody.velocity = new Vector2(-10, 0);
            }
        }
        // Sets both flags without changing velocity.
        if (col.tag == "box")
        {
            this.die = true;
            hurt = true;
        }
        // A "bay" hit always launches, with a smaller sideways push of 10 than the other launches.
        if (col.tag == "bay")
        {
            hurt = true;
            this.die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(10, 12);
            }
            else
                mybody.velocity = new Vector2(-10, 12);
        }
    }
    /// <summary>
    /// Runs on every physics step while the overlap lasts, so a "cau" overlap rolls again each step
    /// and a long contact will likely launch the enemy.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "box")
        {
            this.die = true;
            hurt = true;
        }
        if (col.tag == "giu")
        {
            // Keeps hurt set during the overlap; after the hu timer clears it, the next step sets
            // it again.
            hurt = true;
        }
        if (col.tag == "cau")
        {
            hurt = true;
            int Rand = Random.Range(1, 9);
            if (Rand == 1)
            {
                this.die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(20, 12);
                }
                else
                    mybody.velocity = new Vector2(-20, 12);
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, 0);
                }
                else
                    mybody.velocity = new Vector2(-10, 0);
            }
        }
    }
}

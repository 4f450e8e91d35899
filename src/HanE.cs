/*
 * Drives an enemy fighter without input. Each Update advances a 3-second start delay and three
 * skill cooldown counters, pushes state to this Animator and to Giap's, and picks a random action
 * in Movve. It also turns toward the "pla"-tagged object, attacks while the sightAtt linecast
 * hits, times sk2 and sk3, and drains Mau while hurt. The trigger and collision handlers set hurt,
 * hurt1, hurt2 and die by tag and apply knockback; Update clears those flags later. Death comes
 * from the static HealthEne.Mau, not from this object's Mau.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HanE : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject plaa;
    private bool R;
    private bool L;
    public float speed;
    public float jumpHigh;

    public bool ground;
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public Transform cekBo;
    public GameObject bom;
    public bool sk2;
    public float demSkil2;

    public bool sk3;
    public float demSkil3;
    public GameObject Giap;
    public float demm;
    public Transform stat;
    public Transform endd;
    public Transform attt;
    public bool sight;
    public bool sightAtt;
    public LayerMask mas;

    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    public bool die;
    public bool chet;
    public float Mau;
    public float mauMax;

    // Start is called before the first frame update
    void Start()
    {
        // Mau starts full, falls only in the hurt1 and hurt2 branches, and is not clamped here.
        Mau = mauMax;

        demm = 0;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        plaa = GameObject.FindGameObjectWithTag("pla");
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // demm stops just past 3 s, and Movve needs demm > 3, so the enemy stands idle for about 3
        // s after Start; at 60 fps that is roughly 180 frames.
        if(demm < 3)
        {
            demm += Time.deltaTime;
        }
        

        // These counters grow without bound. Each skill zeroes its own counter when it fires, and
        // Movve compares them with max1 to max3.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        Animm();

        // Nothing in this class resets chet, so once HealthEne.Mau reaches zero, Movve and Attackk
        // stop for good.
        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }

        // sk2 also gates Movve, so no new random action starts during the 2.5 s Skill2 window.
        if (!hurt && demm > 3 && !chet && !sk2)
        {
            Movve();
        }



        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        // A new coroutine starts every frame, so the flip lands 0.5 s after the crossing. The sign
        // of localScale.x is what Movve and Attackk treat as forward.
        if (this.transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }

        // Being grounded rearms the air jump that Jumpp spends.
        if (ground)
        {
            doubleJump = false;
        }

        // While hurt, sight values keep their last results, but Attackk runs only while neither
        // hurt nor dead.
        if (!hurt)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        if (sightAtt && !hurt && !chet)
        {
            Attackk();
        }
        else
        {
            att = false;
        }

       


        // sk2 lasts just over 2.5 s. While sk2 is false the counter is held at 0, so the next
        // Skill2 gets the full span.
        if (sk2)
        {
            
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 2.5f)
            {
                demSkil2 = 0;
                sk2 = false;
            }

        }
        else
        {
            demSkil2 = 0;
        }


        if (sk3)
        {
            // Random.Range(1, 10) yields 1 to 9, so Giap plays "attack" on about one frame in
            // nine.
            int k = Random.Range(1, 10);
            if (k == 3 && !sk2)
            {
                Giap.GetComponent<Animator>().Play("attack");
            }
            // speed and jumpHigh are rewritten every frame, replacing inspector values: 3 and 0
            // while sk3, 10 and 12 otherwise. With jumpHigh at 0, the knockback launches in the
            // hit handlers become flat.
            speed = 3;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            // sk3 ends after 10 s only while sk2 is off, so a running Skill2 stretches it until
            // sk2 clears.
            if (demSkil3 > 10 && !sk2)
            {
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            jumpHigh = 12;
            speed = 10;
            demSkil3 = 0;
        }

       

        // hurt1 drains Mau at 1 per second and calls HealthEne.TruMau every frame for hu1 seconds.
        // hurt is shared, so whichever drain ends first clears hurt and die for both.
        if (hurt1)
        {
            Mau -= Time.deltaTime;
            HealthEne.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }

        // Twice the hurt1 rate: with hu2 = 1.5, Mau loses about 3.
        if (hurt2)
        {
            Mau -= 2 * Time.deltaTime;
            HealthEne.TruNhiuMau();
            ht2 += Time.deltaTime;
            if (ht2 > hu2)
            {
                die = false;
                ht2 = 0;
                hurt = false;
                hurt2 = false;
            }
        }
    }

   
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);

        transform.localScale = new Vector3(-2.6f, 2.6f, 1);
        
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(2.6f, 2.6f, 1);
    }
    /// <summary>
    /// Runs before ground is refreshed in Update, so the Animator receives last frame's ground
    /// value.
    /// </summary>
    private void Animm()
    {

        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        Giap.GetComponent<Animator>().SetBool("skil2", sk2);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));

    }

    private void Movve()
    {
        // Random.Range(1, 100) yields 1 to 99. 1–10 walk forward, 11–14 stop if grounded, 21–29
        // Skill1, 31–49 Skill2, 70 Skill3 and 80 jump; any other value does nothing this frame.
        // For example, r = 25 with t1 >= max1 halts horizontal motion and then calls Skill1.
        int r = Random.Range(1, 100);
        // att still holds last frame's value here, because Attackk runs later in Update.
        if (!hurt && !att)
        {
            if (r >= 1 && r <= 10)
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
            if (r > 10 && r < 15)
            {
                if (ground)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                }
            }
            if (r == 80)
            {
                Jumpp();
            }

            if (r > 20 && r < 30 && t1 >= max1)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill1();
            }

            if (r > 30 && r < 50 && t2 >= max2)
            {
                Skill2();
            }

            if (r == 70 && t3 >= max3)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }


        }
    }

    /// <summary>
    /// A grounded call takes both branches and spends doubleJump. An airborne call jumps only if
    /// doubleJump is still false, so walking off a ledge leaves one air jump. sk3 blocks both
    /// branches.
    /// </summary>
    public void Jumpp()
    {
        if (ground && !sk3)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }

        if (!doubleJump && !sk3)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }

    /// <summary>
    /// speed/4 gives 2.5 normally and 0.75 under sk3. The velocity is reapplied on every frame that
    /// sightAtt holds.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
        }
    }

    /// <summary>
    /// The plain branch needs ground and no hurt, sk2 or sk3. Under sk3 the bomb path runs
    /// regardless of ground or hurt. t1 resets in either case.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk3 && !sk2)
        {

            t1 = 0;
            myanim.SetTrigger("skil1");

        }
        if (sk3)
        {
            t1 = 0;

            Giap.GetComponent<Animator>().Play("boom");
            StartCoroutine(BanBoom());
        }
    }

    /// <summary>
    /// If Giap is active it plays "boom" again; 0.2 s later the bomb spawns at cekBo's position at
    /// that moment.
    /// </summary>
    IEnumerator BanBoom()
    {
        if (Giap.activeSelf)
        {
            Giap.GetComponent<Animator>().Play("boom");
        }
        yield return new WaitForSeconds(0.2f);
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Only sets the flag. Update times the 2.5 s duration, and Animm forwards the flag to both
    /// Animators.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt)
        {

            t2 = 0;
            sk2 = true;
        }
    }

    /// <summary>
    /// Refused during sk2. Skill2 does not check sk3, so the two can still overlap when Skill2
    /// comes second.
    /// </summary>
    public void Skill3()
    {


        if (ground && !sk2)
        {
            t3 = 0;
            sk3 = true;
        }

    }



    /// <summary>
    /// The tag decides the hit type. For "danh" and "cau", sk3 blocks damage and the knockdown flag
    /// but not the push, while "bay" ignores sk3 entirely.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            if (!sk3)
            {
                GetComponent<AudioSource>().Play();
                hurt = true;
                hurt1 = true;

            }
            // Random.Range(1, 9) yields 1 to 8, so k == 1 is a 1 in 8 knockdown: the body launches
            // at 10 away from the hitter with jumpHigh upward. Otherwise it gets a flat push of 5
            // away.
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                if (!sk3)
                {
                    die = true;
                }

                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10, jumpHigh);
                }

            }
            else if (this.transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(5, 0);
            }
            else
            {
                mybody.velocity = new Vector2(-5, 0);
            }
        }

        // Same pattern as "danh", but it starts the faster hurt2 drain and plays no sound.
        if (col.tag == "cau")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
            }
            int k1 = Random.Range(1, 9);
            if (k1 == 1)
            {
                if (!sk3)
                {
                    die = true;
                }

                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10, jumpHigh);
                }

            }
            else if (this.transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(5, 0);
            }
            else
            {
                mybody.velocity = new Vector2(-5, 0);
            }
        }

        // No knockback here. Together with OnTriggerStay2D, the drain keeps restarting for as long
        // as the overlap lasts.
        if (col.tag == "box")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
                die = true;

            }
        }
        if (col.tag == "bay")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            if (this.transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(10, jumpHigh);
            }
            else
            {
                mybody.velocity = new Vector2(-10, jumpHigh);
            }

        }
    }

    /// <summary>
    /// Sets the flags on every physics step inside the box, so the hurt state returns on the step
    /// after Update clears it.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "box")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
                die = true;

            }
        }
    }

    /// <summary>
    /// The solid-collision version of "cau": here sk3 blocks the push as well as the damage.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "cau" && !sk3)
        {
            hurt = true;
            hurt2 = true;
            int k1 = Random.Range(1, 9);
            if (k1 == 1)
            {
                die = true;

                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10, jumpHigh);
                }

            }
            else if (this.transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(5, 0);
            }
            else
            {
                mybody.velocity = new Vector2(-5, 0);
            }
        }
    }

}

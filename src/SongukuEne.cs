/*
 * Drives an enemy fighter without input. Each Update advances a 3-second start delay and three
 * cooldown counters, updates this Animator and Giap's, and picks random actions in Movve. It also
 * turns toward the "pla"-tagged object, attacks while the sightAtt linecast hits, times the
 * 10-second sk3 window, and drains Mau while hurt. Skills spawn prefabs at the cekBan, ceDa and
 * cekBo points, with separate armoured forms while sk3 holds. The hit handlers set hurt, hurt1,
 * hurt2 and die by tag and apply knockback; chet comes from the static HealthEne.Mau.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SongukuEne : MonoBehaviour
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


    public Transform cekBan;
    public Transform cekBo;
    public Transform ceDa;
    public GameObject skil1;
    public GameObject skil2;
    public GameObject DDa;
    public GameObject bom;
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
        // Mau starts full, falls only in the hurt branches, and is not clamped.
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
        // demm is capped just past 3 s, and Movve needs demm > 3, so the enemy idles for roughly 3
        // s after spawning.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }

        // These counters grow without bound. Each skill zeroes its own counter on use, and Movve
        // compares them with max1 to max3.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        Animm();

        // chet is never reset in this class, so once HealthEne.Mau hits zero, Movve and Attackk
        // stop for good.
        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }

        // Only hurt, the start delay and chet gate Movve. sk3 does not, so the armoured skill
        // forms are also picked from Movve.
        if ( !hurt && demm > 3 && !chet)
        {
            Movve();
        }



        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        // A coroutine starts every frame, so the flip lands 0.5 s after the crossing. The sign of
        // localScale.x is forward for Movve and Attackk.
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

        // While hurt, sight and sightAtt keep their last results, but no attack runs while hurt
        // or dead.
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


        // speed and jumpHigh are rewritten every frame, replacing inspector values: 3 and 0 while
        // armoured, 10 and 12 otherwise. With jumpHigh at 0, the knockback launches become flat.
        if (sk3)
        {
            speed = 3;
            jumpHigh = 0;
            // Random.Range(1, 10) yields 1 to 9, so Giap plays "attack" on about one frame in
            // nine.
            int k = Random.Range(1, 10);
            if (k == 3)
            {
                Giap.GetComponent<Animator>().Play("attack");
            }
            demSkil3 += Time.deltaTime;
            
            // Ends after 10 s whatever else is running. demSkil3 is held at 0 while not armoured.
            if(demSkil3 > 10)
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
            if(ht1 > hu1)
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

        transform.localScale = new Vector3(-3f, 3.3f, 1);

    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3, 3.3f, 1);
    }
    /// <summary>
    /// Runs before ground is refreshed in Update, so the Animator gets last frame's ground value.
    /// </summary>
    private void Animm()
    {
        
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        
    }

    private void Movve()
    {
        // Random.Range(1, 100) yields 1 to 99. 1–10 walk forward, 11–14 stop if grounded, 21–29
        // Skill1, 31–49 Skill2, 70 Skill3 and 80 jump; any other value idles. For example, r = 40
        // with t2 >= max2 calls Skill2 without stopping first.
        int r = Random.Range(1, 100);
        // att is last frame's value here, because Attackk runs later in Update.
        if (!hurt && !att)
        {
            if(r>= 1 && r <= 10)
            {
                if(transform.localScale.x > 0)
                {
                    mybody.velocity = new Vector2(speed, mybody.velocity.y);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }
            }

            if(r > 10 && r < 15)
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
    /// A grounded call fires both branches and spends doubleJump in one call. An airborne call
    /// jumps only if doubleJump is still false. sk3 blocks both branches.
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
    /// Runs every frame sightAtt holds, unless hurt or dead; att also blocks Movve. Speed/4 is 2.5
    /// unarmoured, 0.75 armoured.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if(transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed/4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed/4, mybody.velocity.y);
        }
    }

    /// <summary>
    /// The plain form needs ground and no hurt, and spawns skil1 at cekBan. The armoured form
    /// ignores ground and hurt and starts the delayed bomb. t1 resets either way.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk3)
        {

            t1 = 0;
            myanim.SetTrigger("skil1");
            Instantiate(skil1, cekBan.transform.position, Quaternion.identity);

        }
        if (sk3)
        {
            t1 = 0;
            Giap.GetComponent<Animator>().Play("boom");
            StartCoroutine(BanBoom());
            
        }
    }
    /// <summary>
    /// The idle Play waits 0.2 s with the bomb, so Skill1's Play("boom") shows first.
    /// </summary>
    IEnumerator BanBoom()
    {
        yield return new WaitForSeconds(0.2f);
        if(Giap.activeSelf)
        {
            Giap.GetComponent<Animator>().Play("idle");
        }
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Both forms need ground and no hurt. Unarmoured, skil2 spawns at once. Armoured, Giap plays
    /// "attack" and SKK2 spawns DDa later.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt)
        {
            t2 = 0;
            if (!sk3)
            {

                myanim.SetTrigger("skil2");
                Instantiate(skil2, ceDa.transform.position, Quaternion.identity);
                
            }
            if (sk3)
            {
                Giap.GetComponent<Animator>().Play("attack");
                StartCoroutine(SKK2());
            }
           
        }
    }
    /// <summary>
    /// DDa appears 0.3 s after the call, at ceDa's position at that moment.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.3f);
        Instantiate(DDa, ceDa.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// A second call while armoured resets t3 but not demSkil3, so the 10 s span is not extended.
    /// </summary>
    public void Skill3()
    {

       
        if (ground)
        {
            t3 = 0;
            sk3 = true;
        }

    }



    /// <summary>
    /// The tag decides the hit type. For "danh" and "cau", sk3 stops damage and the knockdown flag
    /// but not the push, while "bay" ignores sk3.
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
            // Random.Range(1, 9) yields 1 to 8, so k == 1 is a 1 in 8 knockdown launched at 10
            // away with jumpHigh upward. Otherwise the body gets a flat push of 5 away.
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

        // Same as "danh", but it starts the faster hurt2 drain and plays no sound.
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

        // No knockback here. OnTriggerStay2D re-arms the same flags while the overlap lasts.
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
    /// Sets the flags on every physics step inside the box, so the hurt state returns right after
    /// Update clears it.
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
    /// The solid-collision "cau" case: sk3 blocks both the damage and the push here.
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

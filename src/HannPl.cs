/*
 * Drives the same kind of character without outside input. Each frame, Update rolls a random
 * action through Movve after a start delay and attacks while a linecast toward attt hits layers
 * mas. It also turns to face the object tagged ene after a half-second delay. Skills, timers, hurt
 * draining, Animator updates and knockback use the same flags as Hann, with sk3 capping speed and
 * jumping and sk2 pausing Movve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HannPl : MonoBehaviour {

	private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// Set once in Start and used only to choose facing.
    /// </summary>
    public GameObject plaa;
    private bool R;
    private bool L;

    //MOVEMENT
    public float speed;
    public float jumpHigh;
    public bool ground;
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;

    //ATTACK
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public Transform cekBo;
    public GameObject bom;

    //SKILL2
    public bool sk2;
    public float demSkil2;

    //SKILL3
    public bool sk3;
    public float demSkil3;
    public GameObject Giap;

    //OTHER
    public float demm;
    /// <summary>
    /// stat, endd and attt are linecast endpoints: stat to endd sets sight, and stat to attt sets
    /// sightAtt.
    /// </summary>
    public Transform stat;
    public Transform endd;
    public Transform attt;
    public bool sight;
    public bool sightAtt;
    public LayerMask mas;

    //TIME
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
    // Use this for initialization
    void Start () {
        Mau = mauMax;
        demm = 0;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        // An object tagged ene must exist when Start runs, because Update reads plaa's position
        // every frame.
        plaa = GameObject.FindGameObjectWithTag("ene");
		mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // demm counts up to at least 3 and then stops, and Movve waits until it exceeds 3, giving
        // roughly a 3 s start delay.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        //ANIMM
        Animm();
       
        // HealthPla.Mau is the static value read through the type; this class only ever sets chet
        // to true.
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }
        //MOVEMENT
        if (!hurt && demm > 3 && !chet && !sk2)
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        // A new coroutine starts every frame, and each one sets facing 0.5 s later, so facing
        // tracks plaa's side with a half-second lag.
        if (transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }
   
        if (ground)
        {
            doubleJump = false;
        }

        
        // While hurt, sight and sightAtt keep their last values.
        if (!hurt)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position,mas);
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }

        // att is set every frame while in range, unhurt and alive, and cleared otherwise.
        if (sightAtt && !hurt && !chet)
        {
            // Attackk runs after Movve in the same frame, so its speed / 4 nudge replaces any
            // velocity Movve set.
            Attackk();
                
        }
        else
        {
            att = false;
        }
        
        //SKILL2
        if (sk2)
        {
            demSkil2 += Time.deltaTime;
            if(demSkil2 > 2.5f)
            {
                demSkil2 = 0;
                sk2 = false;
            }
        }
        else
        {
            demSkil2 = 0;
        }

        //SKILL3
        if (sk3)
        {
            // Random.Range(1, 10) gives 1 to 9, so Giap plays attack on about 1 frame in 9 while
            // sk3 is on without sk2.
            int x = Random.Range(1, 10);
            if(x == 3 && sk2 != true)
            {
                Giap.GetComponent<Animator>().Play("attack");
               
            }
            speed = 3;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            // As in Hann, sk3 runs at least 10 s and is held while sk2 lasts.
            if(demSkil3 > 10 && sk2 != true)
            {
                demSkil3 = 0;
                sk3 = false;
            }
        }else
        {
            // Outside sk3, these restore speed 10 and jumpHigh 12, overriding inspector values.
            jumpHigh = 12;
            speed = 10;
            demSkil3 = 0;
        }

        
        if (hurt1)
        {
            // hurt1 drains Mau at 1 per second for hu1 seconds and calls HealthPla.TruMau every
            // frame.
            Mau -= Time.deltaTime;
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }

        if (hurt2)
        {
            // hurt2 drains at 2 per second on its own timer, and the end of either hurt state
            // clears hurt and die.
            Mau -= 2 * Time.deltaTime;
            HealthPla.TruNhiuMau();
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

    /// <summary>
    /// XOOay1 faces left (negative x scale) and XOOay2 faces right; each waits 0.5 s first.
    /// </summary>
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
    /// Copies the state flags and horizontal speed into this Animator and the Giap Animator every
    /// frame.
    /// </summary>
    void Animm()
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

    /// <summary>
    /// Rolls a = 1 to 99 each frame. 1–10 runs forward, 11–14 stops if grounded, 21–29 tries
    /// Skill1, 31–49 Skill2, 70 Skill3 and 80 jumps. Any other value keeps the current velocity, so
    /// these odds apply per frame and scale with frame rate.
    /// </summary>
    void Movve()
    {
        int a = Random.Range(1, 100);

        // att still holds the previous frame's value here, since Update sets it after Movve.
        if (!hurt && !att)
        {
            if(a >= 1 && a <= 10)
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
           

            if(a > 10 && a< 15 && ground)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }

            if(a == 80)
            {
                Jumpp();
            }

           

            // For example, with a = 25, t1 = 4 and max1 = 3, the body halts and calls Skill1. If
            // that fails because the character is airborne outside sk3, t1 is not reset and a
            // later roll can retry.
            if (a > 20 && a< 30 && t1 >= max1)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill1();
            }

            if (a > 30 && a< 50 && t2>= max2)
            {
                Skill2();
            }

            if(a == 70 && t3 >= max3)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }

        }
        
    }

    /// <summary>
    /// Without a ground check in the second block, a ground jump also sets doubleJump; Update
    /// clears it again while ground is still detected. sk3 blocks both jumps.
    /// </summary>
    public void Jumpp()
    {
        if (ground && !sk3)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);

        }

        if ( !doubleJump && !sk3)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }

    }

    /// <summary>
    /// Sets att and nudges forward at a quarter of speed, for example 2.5 at speed 10; unlike Hann,
    /// it plays nothing on Giap.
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
    /// During sk3 the call plays boom on Giap and fires a bom through BanBoom, resetting t1 either
    /// way.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk3 && sk2 != true)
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
    /// Waits 0.2 s, then spawns bom at cekBo's position at that moment.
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
    /// Once sk2 is set, Update stops calling Movve until sk2 ends about 2.5 s later.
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
    /// Blocked during sk2, so sk3 cannot start while sk2 is running.
    /// </summary>
    public void Skill3()
    {
        if (ground && sk2 != true)
        {
            t3 = 0;
            sk3 = true;

        }       
    }

    /// <summary>
    /// As in Hann, sk3 prevents hurt and die from danh1, cau1 and box1, but knockback from danh1
    /// and cau1 still applies.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh1")
        {
            if(sk3 != true)
            {
                GetComponent<AudioSource>().Play();
                hurt = true;
                hurt1 = true;
            }
            
            // 1 to 8 is possible, so the heavy knockback, 10 units away plus jumpHigh upward, has
            // a 1 in 8 chance; otherwise the push is 5 units away.
            int a = Random.Range(1, 9);
            if (a == 1)
            {
                if (!sk3) {
                    die = true;
                }
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(5, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-5, 0);
                }
            }

        }

        if (col.tag == "cau1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
            }

            int a = Random.Range(1, 9);
            if (a == 1)
            {
                if (!sk3) {
                    die = true;
                }
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(5, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-5, 0);
                }
            }
        }

        if (col.tag == "box1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
                die = true;
            }

        }

        // bay1 hurts, sets die and launches regardless of sk3.
        if (col.tag == "bay1")
        {
            hurt = true;
            hurt1 = true;
            die = true;

            if (transform.position.x > col.transform.position.x)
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
    /// While overlapping, the flags are set again each physics step, so hurt2 restarts as soon as
    /// its timer clears it.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "box1")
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
    /// On a solid cau1 contact, nothing happens at all during sk3, knockback included.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "cau1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;

                int a = Random.Range(1, 9);
                if (a == 1)
                {
                    die = true;
                    if (transform.position.x > col.transform.position.x)
                    {
                        mybody.velocity = new Vector2(10, jumpHigh);
                    }
                    else
                    {
                        mybody.velocity = new Vector2(-10, jumpHigh);
                    }
                }
                else
                {
                    if (transform.position.x > col.transform.position.x)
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
    }
}

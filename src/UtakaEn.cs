/*
 * Runs an AI-driven fighter with the same skill, hurt and animation states as Utaka, but its
 * inputs come from random rolls in Movve and from linecasts rather than public button calls. After
 * a 3-second start delay, Update calls Movve each frame while the fighter is neither hurt nor
 * dead. It also turns the body toward the object tagged pla with a 0.5-second lag, attacks
 * whenever the sightAtt linecast hits layer mask mas, and then advances the sk2, sk3 and hurt
 * timers. Health drains through the static HealthEne, whose Mau decides chet. Hit tags are danh,
 * cau, box and bay, and pla contact ends sk2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UtakaEn : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;

    /// <summary>
    /// Start looks up plaa by the pla tag, and Update reads its position every frame, so an object
    /// with that tag must exist when Start runs.
    /// </summary>
    public GameObject plaa, Giap;
    private bool R, L;
    public float speed;
    public float jumpHigh;
    public bool ground;
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;



    /// <summary>
    /// Start-delay counter; the AI does not move until it passes 3 seconds.
    /// </summary>
    public float demm;
    /// <summary>
    /// Both linecasts start at stat: sight runs to endd, and sightAtt runs to attt.
    /// </summary>
    public Transform stat, endd, attt;
    public bool sight;
    public bool sightAtt;
    public LayerMask mas;
    public bool att;
    public float attTimer, MaxAttTimer;
    public Transform cekBan, cekBo, bong;


    public GameObject skil1, No, bom;
    public bool sk2;
    public float demSkil2;
    public bool sk3;
    public float demSkil3;
    /// <summary>
    /// Each counter acts as a cooldown against its max: a skill is rolled in Movve only once its
    /// counter has reached max1, max2 or max3.
    /// </summary>
    public float t1, t2, t3;
    public float max1, max2, max3;

    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;

    public bool die;
    public bool chet;

    public float Mau, mauMax;
    private void Start()
    {
        Mau = mauMax;
        demm = 0;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        plaa = GameObject.FindGameObjectWithTag("pla");
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
       
       
    }
    private void Update()
    {
        // Counting stops just past 3, and Movve needs demm > 3, so the AI idles for roughly the
        // first 180 frames at 60 fps.
        if (demm < 3)
        {
            demm += Time.deltaTime;

        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Animm();

        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }
        // Movve runs before the attack check below, so its !att test sees the previous frame's
        // att.
        if (!hurt && demm > 3 && !chet)
        {
            Movve();
        }

        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        // A new coroutine starts every frame, and each one sets the facing 0.5 seconds later. The
        // body therefore turns toward the player about half a second after the player crosses
        // sides, and pending coroutines apply in the order they were started.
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

        // Casts only while not stunned, so during a stun the last sightAtt stays, but the attack
        // runs only while neither stunned nor dead.
        if (!hurt)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // att is recomputed every frame, so it lasts no longer than the line hit.
        if (sightAtt && !hurt && !chet)
        {
            Attackk();
        }
        else
        {
            att = false;
        }

        // Combined with sk3, sk2 lasts 3 seconds here, one second less than for the player. Alone,
        // it ends after 5 seconds, once the body is neither hurt nor dying, and then spawns No at
        // bong.
        if (sk2)
        {
            if (sk3)
            {
                Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1f, skil1.transform.position.z), Quaternion.identity);
                demSkil2 += Time.deltaTime;
                if (demSkil2 > 3f)
                {
                    demSkil2 = 0;
                    sk2 = false;

                }
            }
            else
            {
                demSkil2 += Time.deltaTime;
                if (demSkil2 > 5 && !hurt && !die)
                {
                    demSkil2 = 0;

                    sk2 = false;
                    Instantiate(No, bong.transform.position, Quaternion.identity);
                }
            }



        }
        else
        {
            demSkil2 = 0;
        }
        if (sk3)
        {
            // Random.Range(1, 30) gives 1 to 29, so each frame under sk3 has a 1-in-29 chance to
            // fire one skil1 with sound; at 60 fps that is about two shots a second.
            int rand = Random.Range(1, 30);
            if (rand == 3 && !sk2 && Giap.activeSelf)
            {
                cek.gameObject.GetComponent<AudioSource>().Play();
                Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1f, skil1.transform.position.z), Quaternion.identity);
            }


            // speed and jumpHigh are overwritten every frame: 3 and 0 for the 7 seconds of sk3,
            // otherwise 10 and 12.
            speed = 3;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 7f)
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
        // Same drain as the player's, fed into HealthEne: 1 per second under hurt1 and 2 under
        // hurt2. Whichever timer ends first clears hurt and die.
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
    /// <summary>
    /// Faces left (negative scale x) half a second after being started; XOOay2 faces right.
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
    void Animm()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);

        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));

    }

    /// <summary>
    /// One roll of Random.Range(1, 100), giving 1 to 99, picks at most one action per frame. A roll
    /// of 1 to 10 pushes along the facing at speed; 11 to 14 stops if grounded; 80 jumps; 21 to 29
    /// stops and tries Skill1 once t1 reaches max1; 31 to 49 tries Skill2 once t2 reaches max2; 70
    /// stops and tries Skill3 once t3 reaches max3. Any other roll leaves velocity as it is.
    /// </summary>
    void Movve()
    {
        int rand = Random.Range(1, 100);
        if(!hurt && !att)
        {
            if(rand >= 1 && rand <= 10)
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
            if(rand> 10 && rand < 15 && ground )
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }
            if(rand == 80)
            {
                Jumpp();
            }
            // Example: with max1 = 3, the first Skill1 chance comes 3 seconds after the last use,
            // and each frame then has a 9-in-99 chance. If Skill1 refuses, for example in the air,
            // t1 keeps its value and the roll repeats.
            if(rand > 20 && rand < 30 && !att && t1>= max1)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill1();
            }
            if(rand > 30 && rand < 50 && t2 >= max2)
            {
               
                Skill2();
            }
            if(rand == 70 && t3 >= max3)
            {
                 mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }    
        }    
    }
    /// <summary>
    /// Under sk3 nothing happens. The second branch has no ground test, so a grounded call runs
    /// both branches, setting the same velocity and marking doubleJump, which Update clears again
    /// while grounded. In the air, the second branch gives one extra jump.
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
    /// Lunges at a quarter of speed along the facing, 2.5 or 0.75 under sk3. It runs every frame
    /// that sightAtt holds, unless hurt or dead.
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
    /// With sk3 off, fires twelve skil1 at cekBan after 0.2 seconds, provided the body is grounded
    /// and not hurt. With sk3 on, drops one bom at cekBo after the boom animation. t1 resets only
    /// if a branch runs.
    /// </summary>
    public void Skill1()
    {

        if (ground && !hurt && !sk3)
        {
            t1 = 0;
            myanim.SetTrigger("skil1");
            cek.gameObject.GetComponent<AudioSource>().Play();
            StartCoroutine(SKK1());
        }
        if (sk3)
        {
            t1 = 0;
            Giap.GetComponent<Animator>().Play("boom");
            StartCoroutine(BanBoom());
        }

    }
    IEnumerator SKK1()
    {

        yield return new WaitForSeconds(0.2f);

        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);


        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);



        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);

    }
    IEnumerator BanBoom()
    {
        yield return new WaitForSeconds(0.2f);
        if (Giap.activeSelf)
        {
            Giap.GetComponent<Animator>().Play("idle");
        }
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Does not check sk3, so Movve can start sk2 during sk3 and reach the 3-second combined
    /// branch; Skill3, by contrast, refuses while sk2 is active.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt)
        {
            cek.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
        }


    }
    public void Skill3()
    {
        if (ground && !sk2)
        {
            t3 = 0;
            sk3 = true;
        }

    }

    /// <summary>
    /// Touching the player's trigger ends sk2 early and spawns No, except under sk3.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "pla" && sk2 && !sk3)
        {
            demSkil2 = 0;

            sk2 = false;
           
            Instantiate(No, bong.transform.position, Quaternion.identity);
        }

        // On a danh hit, sk3 blocks the hurt and die flags but not the knockback. Random.Range(1,
        // 9) gives 1 in 8 for die plus a launch of 10 units away with jumpHigh upward. Otherwise
        // the body gets a 5-unit sideways push with vertical velocity zeroed.
        if (col.tag == "danh")
        {
            if (!sk3)
            {
                GetComponent<AudioSource>().Play();
                hurt = true;
                hurt1 = true;
            }

            int rand1 = Random.Range(1, 9);

            if (rand1 == 1)
            {
                if (!sk3)
                {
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



        // Same as danh, but it starts the hurt2 drain and plays no sound.
        if (col.tag == "cau")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2=true;
            }

            int rand1 = Random.Range(1, 9);

            if (rand1 == 1)
            {
                if (!sk3)
                {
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

        // box sets the flags on entry and again every stay step below, so the hurt2 drain restarts
        // as soon as its timer clears while overlapping.
        if (col.tag=="box" && !sk3)
        {
            hurt=true; 
            hurt2 = true;
            die=true;    
        }
        // bay applies even under sk3: hurt1 drain, die and full knockback.
        if(col.tag == "bay")
        {
            hurt=true;
            hurt1= true;
            die=true;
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

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "box" && !sk3)
        {
            hurt=true; 
            hurt2= true;
            die=true;
        }
    }

    /// <summary>
    /// Non-trigger cau contact mirrors the cau trigger, but the whole response, knockback included,
    /// is skipped under sk3.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "cau" && !sk3)
        {
            hurt = true;
            hurt2 = true;


            int rand1 = Random.Range(1, 9);

            if (rand1 == 1)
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

/*
 * Runs a player-controlled 2D fighter. The public calls MoveR, MoveL, Move0, Jumpp, Attackk and
 * Skill1 to Skill3 only set flags or velocity, or start coroutines. Update then turns those flags
 * into timed states each frame: it advances the cooldown counters, polls ground contact, applies
 * held movement, ends the attack, sk2 and sk3 states, and drains Mau while a hurt state runs.
 * Animm mirrors the flags into this Animator and the Giap animator. The trigger and collision
 * callbacks set the hurt, die and dinh flags and a knockback velocity, which block movement until
 * the hurt timers run out. Death (chet) is read from the static HealthPla.Mau, not from the local
 * Mau.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class Utaka : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;

    public GameObject Giap;

    /// <summary>
    /// Held-direction flags set by MoveR/MoveL and cleared by Move0. While they stay set, Update
    /// reapplies their velocity every frame.
    /// </summary>
    private bool R, L;
    public bool activee;
    public float speed;
    public float jumpHigh;
    public bool ground;
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;


    public bool att;
    /// <summary>
    /// attTimer counts up while att is set; att clears once the timer exceeds MaxAttTimer.
    /// </summary>
    public float attTimer, MaxAttTimer;
    public Transform cekBan, cekBo, bong;

    public GameObject skil1, No, bom;
    public bool sk2;
    public float demSkil2;
    public bool sk3;
    public float demSkil3;
    /// <summary>
    /// Seconds since Skill1, Skill2 and Skill3 last fired. Each skill resets its own counter to
    /// zero, and Update adds to all three every frame.
    /// </summary>
    public float t1, t2, t3;
    public float max1, max2, max3;

    /// <summary>
    /// hurt blocks movement and some skills. hurt1 drains Mau at 1 per second and hurt2 at 2 per
    /// second, each until its own timer (ht1 or ht2) passes hu1 or hu2.
    /// </summary>
    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;

    public bool die;
    public bool chet;

    public float Mau, mauMax;
    /// <summary>
    /// Set while pressed against a wall in the air; it halts held movement.
    /// </summary>
    public bool dinh;

    private void Start()
    {
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        activee= true;
    }
    private void Update()
    {
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Animm();

        // chet follows the shared static health, so it is set once HealthPla.Mau reaches zero and
        // is never cleared here.
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }
        // Overlap circle of radius 0.1 at cek against layer las. doubleJump is re-armed below
        // whenever this is true.
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);

        // Velocity is rewritten only while the body is not hurt, is active, is not in the die
        // stagger and is not stuck to a wall. If both R and L are set, L wins because it is
        // applied last. Knockback set by the hit callbacks survives, because hurt skips this
        // block.
        if (!hurt && activee && !die && !dinh)
        {
            if (R)
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);


            }
            if (L)
            {
                mybody.velocity = new Vector2(-speed, mybody.velocity.y);


            }
        }
        if (ground)
        {
            doubleJump = false;
        }

        if (att)
        {
            attTimer += Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;

            }
        }

        // sk2 ends in one of two ways. Combined with sk3, it spawns skil1 above the body every
        // frame and ends after 4 seconds. Alone, it ends after 5 seconds, but only once the body
        // is neither hurt nor dying; a hit therefore extends it until recovery, after which No
        // spawns at bong.
        if (sk2)
        {
            if (sk3)
            {
                Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1f, skil1.transform.position.z), Quaternion.identity);
                demSkil2 += Time.deltaTime;
                if (demSkil2 > 4f)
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
        // Under sk3, speed and jumpHigh are overwritten every frame, replacing any inspector
        // values: 3 and 0 for 7 seconds, then 10 and 12. With jumpHigh at 0, a jump sets vertical
        // velocity to 0, and Attackk lunges at 0.75 instead of 2.5.
        if (sk3)
        {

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
        // Example: with hu1 = 1, Mau loses about 1 point and HealthPla.TruMau is called every
        // frame for just over a second, then hurt and die clear. Both drains can run at once.
        // Whichever ends first clears hurt, even if the other is still draining.
        if (hurt1)
        {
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
    /// Runs at the top of Update, before ground is re-polled, so the animator sees the previous
    /// frame's ground value. The speed parameter is the absolute horizontal velocity and is shared
    /// with the Giap animator.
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

        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));

    }
    /// <summary>
    /// Facing is stored in the sign of localScale.x, which Attackk reads to pick the lunge
    /// direction.
    /// </summary>
    public void MoveR()
    {
        transform.localScale = new Vector3(2.6f, 2.6f, 1);
        R = true;

    }


    public void MoveL()
    {
        transform.localScale = new Vector3(-2.6f, 2.6f, 1);
        L = true;

    }
    /// <summary>
    /// Clears both held directions and stops horizontal motion at once, unless hurt.
    /// </summary>
    public void Move0()
    {
        R = false;
        L = false;
        if (!hurt) mybody.velocity = new Vector2(0, mybody.velocity.y);
    }

    /// <summary>
    /// Allows one grounded jump and one air jump. The air branch needs !ground, so a grounded call
    /// never spends the double jump; doubleJump stays set until Update sees ground again.
    /// </summary>
    public void Jumpp()
    {
        if (ground && activee)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
           
        }
        if (!ground && !doubleJump && activee)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Lunges at a quarter of the current speed along the facing; att then lasts MaxAttTimer
    /// seconds through Update. While Giap is active, each call also plays cek's AudioSource and
    /// spawns one skil1 above the body.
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
        if (Giap.activeSelf)
        {
            cek.gameObject.GetComponent<AudioSource>().Play();
            Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1f, skil1.transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// The two branches are exclusive on sk3. Without sk3, the skill needs ground and no hurt, and
    /// fires twelve skil1 at cekBan after 0.2 seconds. With sk3, it plays Giap's boom state and
    /// drops one bom at cekBo after the same delay. t1 is reset only when a branch runs.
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
    /// Skill2 does not check sk3, so calling it during sk3 reaches the combined branch in Update;
    /// Skill3, by contrast, refuses while sk2 is active.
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
    /// Touching an ene-tagged trigger ends sk2 early and spawns No, just as the 5-second timeout
    /// does, but not while sk3 is active.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ene" && sk2 && !sk3)
        {
            demSkil2 = 0;

            sk2 = false;
          
            Instantiate(No, bong.transform.position, Quaternion.identity);
        }

        // On a danh1 hit, sk3 blocks the hurt and die flags but not the knockback. Random.Range(1,
        // 9) yields 1 to 8, so one hit in eight sets die and launches the body 10 units away from
        // the collider with jumpHigh upward. Otherwise the body is pushed 5 units sideways and its
        // vertical velocity is zeroed.
        if (col.tag == "danh1")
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



        // Same as danh1, but it starts the faster hurt2 drain and plays no sound.
        if (col.tag == "cau1")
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

        // box1 sets the flags on entry, and OnTriggerStay2D keeps setting them; while overlapping,
        // the hurt2 drain restarts as soon as its timer clears.
        if (col.tag=="box1" && !sk3)
        {
            hurt=true; 
            hurt2 = true;
            die=true;    
        }
        // bay1 applies in every case, even under sk3: hurt1 drain, die and full knockback.
        if(col.tag == "bay1")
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
        if(col.tag == "box1" && !sk3)
        {
            hurt=true; 
            hurt2= true;
            die=true;
        }
    }

    /// <summary>
    /// Non-trigger cau1 contact mirrors the cau1 trigger, except that the whole response, knockback
    /// included, is skipped under sk3.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "cau1" && !sk3)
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
    /// <summary>
    /// Each stay callback overwrites dinh. A stay from any non-wall collider in the same step
    /// clears it, as does touching a wall while grounded.
    /// </summary>
    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && !ground)
        {
            dinh = true;
           
        }
        else
        {
            dinh = false;
        }
    }
    private void OnCollisionExit2D(Collision2D col)
    {
        if(col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}

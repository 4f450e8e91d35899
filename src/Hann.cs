/*
 * Controls a character through outside calls. MoveR, MoveL and Move0 set a held direction and
 * facing, while Jumpp, Attackk and Skill1 to Skill3 start actions. Update turns those flags into
 * velocity and timers each frame, and Animm copies the flags into this Animator and the Giap
 * Animator. Trigger and collision callbacks with tagged objects set hurt flags, sometimes die, and
 * knock the body back. Update then drains Mau until each hurt timer runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hann : MonoBehaviour {

    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject Giap;
    /// <summary>
    /// R and L are set by MoveR and MoveL, and only Move0 clears them. If both are set, Update
    /// applies L last, so the leftward speed wins.
    /// </summary>
    private bool R;
    private bool L;
    public bool activee;

    //MOVEMENT
    public float speed;
    /// <summary>
    /// Update overwrites both speed and jumpHigh every frame: 10 and 12 normally, 3 and 0 while sk3
    /// is on.
    /// </summary>
    public float jumpHigh;
    public bool ground;
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;

    //ATTACK
    public bool att;
    /// <summary>
    /// Counts how long att has been true; att is cleared once this exceeds MaxAttTimer.
    /// </summary>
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

    //TIME
    public float t1;
    /// <summary>
    /// t1, t2 and t3 count seconds upward, and Skill1, Skill2 and Skill3 reset their own timer to
    /// zero when they fire.
    /// </summary>
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;

    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    /// <summary>
    /// hu1 and hu2 are the lengths of a hurt1 or hurt2 state; ht1 and ht2 count toward them.
    /// </summary>
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    /// <summary>
    /// die is cleared when either hurt timer ends, while this class only ever sets chet to true.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;

    /// <summary>
    /// dinh is true while touching a wall in the air, and it blocks input-driven horizontal
    /// movement.
    /// </summary>
    public bool dinh;
    // Use this for initialization
    void Start () {
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        activee = true;
    }

    // Update is called once per frame
    void Update () {
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Animm runs before the ground check below, so the Animator receives the previous frame's
        // ground value.
        Animm();
       
        // HealthPla.Mau is read through the type name, so it is a static value shared by every
        // instance.
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }
        // ground is true when any collider on layers las lies within 0.1 units of cek.
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
   
        // When input movement is blocked, the current velocity, such as a knockback, is left
        // untouched.
        if (!hurt && activee && die !=true && dinh != true)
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

        // The double jump is re-armed on every frame the character is grounded.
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

        //SKILL2
        if (sk2)
        {
            demSkil2 += Time.deltaTime;
            // sk2 lasts just over 2.5 s, and the else branch keeps the counter at zero so each use
            // starts fresh.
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

        //SKILL3
        if (sk3)
        {
            speed = 3;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            // sk3 lasts at least 10 s and is held while sk2 runs. For example, if sk2 starts 9 s
            // into sk3, sk3 ends when sk2 does, about 11.5 s in.
            if (demSkil3 > 10 && sk2 != true)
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

        //HURT
        if (hurt1)
        {
            // hurt1 drains Mau at 1 per second. With hu1 = 0.5 this costs about 0.5 Mau, and
            // HealthPla.TruMau is called on every frame of it.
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

        // hurt2 drains at twice the rate with its own timer. Both hurt states can run together,
        // and the end of either one clears hurt and die.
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
    /// Facing is the sign of the x scale; Attackk reads it to pick the nudge direction.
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
    /// This is the only place R and L are cleared.
    /// </summary>
    public void Move0()
    {
        R = false;
        L = false;
        // Only horizontal motion is stopped, and not a knockback, so a jump or fall continues.
        if (!hurt) mybody.velocity = new Vector2(0, mybody.velocity.y);
    }

    /// <summary>
    /// The second block needs !ground, and ground stays as Update last set it, so a ground jump
    /// does not also spend the double jump.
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
    /// Nudges the body forward at a quarter of speed, for example 10 / 4 = 2.5, or 0.75 while sk3
    /// holds speed at 3.
    /// </summary>
    public void Attackk()
    {
          att = true;
          if(transform.localScale.x > 0)
          {
             mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
          }
          else
          {
             mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
          }

          if (Giap.activeSelf) {
              Giap.GetComponent<Animator>().Play("attack");
          }

    }

    /// <summary>
    /// The normal skill needs ground and no hurt, sk2 or sk3; during sk3 the call fires a bom
    /// through BanBoom instead.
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
    /// After a 0.2 s wait it spawns bom at wherever cekBo is at that moment.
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
    /// Skill2 does not check sk3, so it can overlap sk3 and extend it.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt)
        {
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
    /// sk3 blocks the hurt and die flags for danh1, cau1 and box1, but not for bay1, and knockback
    /// still applies during sk3 for danh1 and cau1.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh1")
        {
            if (!sk3)
            {
                GetComponent<AudioSource>().Play();
                hurt = true;
                hurt1 = true;
            }

            // Random.Range(1, 9) gives 1 to 8, so the heavy knockback has a 1 in 8 chance.
            int a = Random.Range(1, 9);
            if (a == 1)
            {
                if (!sk3) {
                    die = true;
                }
                // The push is away from the collider. At x = 3 with the collider at x = 1, the
                // body gets (10, jumpHigh), and jumpHigh is 0 during sk3.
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
                // The light knockback is 5 units away from the collider with zero vertical speed.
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

        // bay1 always hurts and launches, even during sk3.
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
    /// While the overlap lasts, the flags are set again on each physics step, so hurt2 restarts
    /// right after its timer clears it.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col) {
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
    /// Unlike the trigger path, during sk3 a solid cau1 contact causes neither hurt nor knockback.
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

    /// <summary>
    /// Any stay contact other than an airborne wall contact sets dinh to false.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if(col.transform.tag == "wall" && ground != true)
        {
            dinh = true;
        }
        else
        {
            dinh = false;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if(col.transform.tag == "wall")
        {
            dinh = false;
        }
    }
}

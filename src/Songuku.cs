/*
 * Runs a player-steered fighter. Public methods such as MoveR, MoveL, Move0, Jumpp, Attackk and
 * Skill1-3 set flags or act at once, and Update turns the flags into velocity, timers and animator
 * parameters. Walking comes from the R and L flags, gated by hurt, activee, die and dinh, where
 * dinh marks touching a wall while airborne. Tagged triggers and collisions set hurt flags that
 * Update counts down while draining Mau, and the static HealthPla.Mau decides defeat. Skill3 turns
 * on the sk3 mode for ten seconds, swapping skill effects and lowering speed and jump.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Songuku : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject Giap;

    private bool R;
    private bool L;
    public bool activee;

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



public bool dinh;



    void Start()
    {
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        // Walking and jumping both require activee.
        activee = true;







    }



    void Update()
    {








        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        Animm();


        // This reads the static HealthPla.Mau, not this object's Mau. Here chet goes only to the
        // animator; it does not block movement.
        if (HealthPla.Mau <= 0)
        {
            chet = true;

        }

        // A 0.1-unit circle at cek, tested against the layers in las. It gates jumps and the
        // skills and resets doubleJump.
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);

        // Walking needs all four conditions. When they fail, the body keeps whatever velocity it
        // has. If R and L are both set, L is assigned last and wins.
        if (!hurt && activee && !die && !dinh)
        {
            if (R == true)
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);

            }
            if (L == true)
            {
                mybody.velocity = new Vector2(-speed, mybody.velocity.y);




            }
        }




        if (ground)
        {
            doubleJump = false;
        }



        // att lasts MaxAttTimer seconds and clears on the first frame attTimer passes it. Calling
        // Attackk again while att is set does not restart the timer.
        if (att)
        {
            attTimer += Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;

                att = false;

            }



        }
        // speed and jumpHigh are overwritten every frame: 3 and 0 during sk3, 10 and 12 otherwise.
        // demSkil3 ends sk3 after 10 seconds.
        if (sk3)
        {
            speed = 3;
            jumpHigh = 0;

            demSkil3 += Time.deltaTime;
            if (demSkil3 > 10)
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









        // hurt1 drains Mau by one point per second until ht1 exceeds hu1; hurt2 below drains two
        // per second until ht2 exceeds hu2. Either one ending clears the shared hurt and die
        // flags.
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




    private void Animm()
    {

        myanim.SetBool("ground", ground);

        myanim.SetBool("att", att);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);

        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);

        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        // Giap's animator gets the same absolute horizontal speed, so Giap must carry an Animator.
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));


    }







    public void MoveR()
    {


        // A positive x scale faces right; Attackk reads this sign. R stays set until Move0, so
        // calling MoveL without Move0 leaves both flags on.
        transform.localScale = new Vector3(3, 3.3f, 1);
        R = true;


    }

    public void MoveL()
    {


        transform.localScale = new Vector3(-3, 3.3f, 1);
        L = true;



    }

    /// <summary>
    /// Clears both directions and zeroes horizontal speed while keeping vertical speed, unless hurt.
    /// </summary>
    public void Move0()
    {
        R = false;
        L = false;
        if (!hurt) mybody.velocity = new Vector2(0f, mybody.velocity.y);
    }


    public void Jumpp()
    {
        // Gives one jump from the ground and one more in the air; Update clears doubleJump while
        // grounded. There is no sk3 check, but jumpHigh is 0 then, so a jump only zeroes vertical
        // speed.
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




    public void Attackk()
    {

        att = true;

        // The fighter drifts forward at a quarter of speed: 2.5 normally, 0.75 during sk3. The
        // Giap attack plays only while Giap is active.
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
            Giap.GetComponent<Animator>().Play("attack");

        }



    }


    public void Skill1()
    {
        if (ground && !hurt && !sk3)
        {

            t1 = 0;
            myanim.SetTrigger("skil1");
            Instantiate(skil1, cekBan.transform.position, Quaternion.identity);

        }
        // Unlike the normal cast above, this sk3 branch checks neither ground nor hurt.
        if (sk3)
        {
            t1 = 0;

            Giap.GetComponent<Animator>().Play("boom");

            StartCoroutine(BanBoom());









        }

    }

    IEnumerator BanBoom()
    {
        // The 0.2 s wait lets the "boom" animation start first. Giap returns to idle only if it is
        // still active, but bom spawns at cekBo either way.
        yield return new WaitForSeconds(.2f);
        if (Giap.activeSelf)
        {
            Giap.GetComponent<Animator>().Play("idle");

        }
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }

    public void Skill2()
    {
        // Both modes need ground and no hurt and reset t2. The sk3 path spawns DDa 0.3 s after the
        // armour attack starts.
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
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(.3f);

        Instantiate(DDa, ceDa.transform.position, Quaternion.identity);
    }

    public void Skill3()
    {
        // Works only on the ground. The reduced speed and jumpHigh take effect in Update's sk3
        // branch.
        if (ground)
        {
            t3 = 0;

            sk3 = true;






        }





    }









    void OnTriggerEnter2D(Collider2D col)
    {


        if (col.tag == "danh1")
        {
            if (!sk3)
            {
                GetComponent<AudioSource>().Play();

                hurt = true;
                hurt1 = true;
            }

            // Random.Range(1, 9) gives 1 to 8, so there is a one-in-eight knockdown with a launch
            // at 10 sideways and jumpHigh upward. Otherwise the fighter is pushed at 5 with
            // vertical speed zeroed. The push applies even during sk3.
            int kt1 = Random.Range(1, 9);
            if (kt1 == 1)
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


        // cau1 starts the faster hurt2 drain without sound; its knockback roll matches danh1.
        if (col.tag == "cau1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
            }
            int kt1 = Random.Range(1, 9);
            if (kt1 == 1)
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

       

        if (col.tag == "box1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
                die = true;
            }


        }

        // bay1 ignores sk3: it always hurts, knocks down and launches the fighter away from the
        // hitter.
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

    private void OnTriggerStay2D(Collider2D col)
    {
        // While the fighter stays inside a box1 trigger, this keeps re-arming the hurt2 drain and
        // die.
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
    void OnCollisionEnter2D(Collision2D col)
    {

        // During sk3 this solid cau1 contact does nothing, not even knockback.
        if (col.gameObject.tag == "cau1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
                int kt1 = Random.Range(1, 9);
                if (kt1 == 1)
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




    private void OnCollisionStay2D(Collision2D col)
    {
        // Each contact reported here overwrites dinh: true only for a wall touched while airborne,
        // false for any other contact. With several contacts, the last one reported decides.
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
        // Leaving a wall clears dinh, so walking resumes even if the fighter is still airborne.
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }


    }



}

/*
 * Runs a computer-controlled fighter that wanders, jumps, attacks and casts skills at random, and
 * faces the object tagged "ene". Each Update advances a start delay and three skill cooldowns,
 * sends the animator last frame's state, and checks the static HealthPla.Mau for defeat. Only then
 * does Movve roll a number that picks one action. Skill3 turns on the sk3 mode for ten seconds; in
 * it the Giap animator and other prefabs take over the skills, and most hits leave the fighter
 * unhurt. Trigger and collision callbacks set hurt flags, which Update counts down while draining
 * Mau.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SonGukuPl : MonoBehaviour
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



    void Start()
    {
        Mau = mauMax;
        demm = 0;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        // Looked up once by the tag "ene". Update reads this object's position every frame to
        // choose the facing, so it must exist when Start runs.
        plaa = GameObject.FindGameObjectWithTag("ene");
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();


    }

    // Update is called once per frame
    void Update()
    {
        // demm counts up to just past 3 seconds and then stops. Movve runs only once it is above
        // 3, which gives a start delay before the fighter acts.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        // These are cooldown clocks. A skill fires only once its clock reaches max1, max2 or max3,
        // and firing it resets that clock to 0.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;


        // Animm runs before ground, att and sk3 are refreshed below, so the animator gets the
        // values left from the previous frame.
        Animm();


        // This reads the static HealthPla.Mau, not this object's Mau field. Once it is at or below
        // 0, chet blocks both movement and attacks, and nothing in this class clears chet again.
        if (HealthPla.Mau <= 0)
        {
            chet = true;

        }

        if (!hurt && demm>3&&!chet)
        {
            Movve();






        }

        // A 0.1-unit circle at cek, tested against the layers in las. The result gates jumping,
        // the skills and the double-jump reset.
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);

        // A new coroutine starts every frame, and each one sets the facing half a second later, so
        // the fighter turns toward the target with a 0.5 s lag.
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

        // While hurt, the linecasts are not refreshed. sightAtt keeps its last value, and the
        // attack branch below skips it while hurt or dead.
        if (!hurt)
        {
            
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);


            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);

            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);


            // Both rays start at stat and hit only layers in mas. Only sightAtt, the ray toward
            // attt, decides whether to attack.
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);





        }




        // Attackk sets att on each frame the attack ray hits. Movve reads att on the next frame
        // and picks no action while it is true.
        if (sightAtt && !hurt && !chet)
        {

            Attackk();


        }
        else
        {

            // att is re-evaluated every frame and holds only while sightAtt does, unhurt and alive.
            att = false;
        }




        // speed and jumpHigh are overwritten every frame: 3 and 0 during sk3, 10 and 12 otherwise.
        if (sk3)
        {
            speed = 3;
            jumpHigh = 0;


            // Integer Random.Range leaves out the upper bound, so k runs from 1 to 9 and the
            // armour plays its attack on about one frame in nine.
            int k = Random.Range(1, 10);
            if (k == 3)
            {
                Giap.GetComponent<Animator>().Play("attack");

            }
            


            // sk3 lasts until more than 10 seconds of frame time have added up. The else branch
            // resets the counter, so the next activation starts from zero.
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









        // hurt1 drains Mau by one point per second and calls HealthPla.TruMau every frame until
        // ht1 exceeds hu1; then hurt and die are cleared. With hu1 = 0.5, Mau falls by about 0.5.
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


        // Works like hurt1 but drains two points per second through TruNhiuMau. Both share the one
        // hurt flag, so whichever timer ends first clears hurt while the other may still drain.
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




    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        // A negative x scale mirrors the sprite to face left. Movve and Attackk read this sign as
        // the facing.
        transform.localScale = new Vector3(-3, 3.3f, 1);
    }

    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3, 3.3f, 1);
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





    private void Movve()
    {

        // Random.Range(1, 100) gives 1 to 99. The bands below don't overlap, so each call takes at
        // most one action: 1-10 walk, 11-14 stop when grounded, 21-29 Skill1, 31-49 Skill2, 70
        // Skill3, 80 jump. Every other value does nothing.
        int r = Random.Range(1, 100);







        if (!hurt&&!att)
        {

            if (r >= 1 && r<=10 )
            {
                // The walk follows the current facing, not the target's position.
                if (transform.localScale.x > 0)
                {
                    mybody.velocity = new Vector2(speed, mybody.velocity.y);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }
            }


            if (r > 10 && r < 15 && ground)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }

            if (r == 80)
            {
                Jumpp();




            }
            if (r > 20 && r < 30 && t1 >= max1)
            {
                // Horizontal speed is zeroed before Skill1 and Skill3 so the fighter stands still;
                // Skill2 keeps its current velocity.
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



    public void Jumpp()
    {
        // On the ground both branches run in one call, and doubleJump becomes true; Update clears
        // it again while grounded. In the air the second branch allows one extra jump. During sk3
        // neither branch runs.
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




    public void Attackk()
    {

        att = true;

        if (transform.localScale.x > 0)
        {
            // The fighter drifts forward at a quarter of speed in the facing direction: 2.5 with
            // speed 10, or 0.75 during sk3.
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
        }
        else
        {

            mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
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
        // Both modes need ground and no hurt, and both reset t2; sk3 only picks which effect is
        // used.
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
        // DDa spawns 0.3 s after the armour attack starts, at ceDa, the same point as skil2.
        yield return new WaitForSeconds(.3f);

        Instantiate(DDa, ceDa.transform.position, Quaternion.identity);
    }

    public void Skill3()
    {
        // Works only on the ground. The new speed and jumpHigh are applied by the sk3 branch later
        // in the same Update.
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

            // Random.Range(1, 9) gives 1 to 8, so kt1 == 1 is a one-in-eight knockdown: launched
            // away at 10 sideways and jumpHigh upward (0 during sk3). Otherwise the fighter is
            // pushed at 5 with vertical speed zeroed. This knockback applies during sk3 too.
            int kt1 = Random.Range(1, 9);
            if (kt1 == 1)
            {
                if (!sk3)
                {
                    die = true;
                }




                // The push goes away from the hitter: positive x when standing to its right.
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


        // cau1 starts the faster hurt2 drain and plays no sound; its knockback roll is the same as
        // for danh1.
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

       

        // box1 hurts and knocks down without any push. OnTriggerStay2D repeats this while the
        // fighter overlaps the box, so the drain keeps being re-armed.
        if (col.tag == "box1")
        {
            if (!sk3)
            {
                hurt = true;
                hurt2 = true;
                die = true;
            }


        }

        // bay1 ignores sk3: it always hurts, knocks down and launches the fighter.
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

        // Unlike the cau1 trigger, this solid contact does nothing at all during sk3, not even
        // knockback.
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









}

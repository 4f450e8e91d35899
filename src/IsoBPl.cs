/*
 * Runs a computer-controlled fighter through its Rigidbody2D and Animator. Each frame Update
 * advances the cooldown clocks, copies state into the animators and, once a three-second start
 * delay has passed, lets Movve pick a random action. It also tracks ground contact, facing and
 * attack range. Movve calls Jumpp and the skills, which start timed states (sk2, sk3) that Update
 * later counts down and ends. The collision callbacks set the hurt flags, and Update turns those
 * into per-frame health loss until hu1 or hu2 seconds pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class IsoBPl : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// The target, found by the "ene" tag in Start. Only its x position is read, to choose which
    /// way to face.
    /// </summary>
    public GameObject plaa;
    bool R = false,L = false;
    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Rewritten each Update by a 0.1-radius overlap circle at cek against las. Movve runs before
    /// that check, so Movve, Jumpp and the skills read the previous frame's value.
    /// </summary>
    public bool ground = false;
    public bool doubleJump=false;
    public Transform cek;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public Transform cekBo;
    public GameObject skil1;
    public GameObject bom;
    public bool sk2=false;
    public float demSkil2 = 0f;
    public bool sk3 = false;
    public float demSkil3 = 0f;
    public GameObject Giap;
    /// <summary>
    /// Start-up clock. It stops growing once it passes 3, and Movve runs only after that.
    /// </summary>
    public float demm;
    public Transform stat, endd, attt;
    public bool sight,sightAtt;
    public LayerMask mas;
    /// <summary>
    /// Cooldown clocks that grow every frame. Each is reset to 0 by its own skill and compared with
    /// max1, max2 or max3 in Movve.
    /// </summary>
    public float t1,t2,t3;
    public float max1,max2,max3;
    public bool hurt=false;
    public bool hurt1 = false;
    public bool hurt2 = false;
    /// <summary>
    /// Durations in seconds of the light (hurt1) and heavy (hurt2) hurt states. ht1 and ht2 count
    /// time toward them.
    /// </summary>
    public float hu1, hu2;
    float ht1,ht2;
    public bool die;
    public bool chet;
    public float Mau, mauMax;
    // Start is called before the first frame update
    void Start()
    {
        Mau = mauMax;
        demm = 0;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        plaa = GameObject.FindGameObjectWithTag("ene");
        mybody = this.GetComponent<Rigidbody2D>();
        myanim = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // Movve is also skipped while hurt, dead or in sk2, so the fighter then keeps whatever
        // velocity it already had.
        if (demm < 3f)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Animm();
        // chet is set only here and never cleared in this class, so once the shared HealthPla.Mau
        // reaches 0 this fighter stops choosing actions and attacking.
        if (HealthPla.Mau <= 0f)
        {
            chet = true;
        }
        if (hurt == false && demm>3f &&chet==false) {
            if (sk2 == false)
            {
                Movve();
            }
            }
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        // A coroutine is started every frame and applies the scale 0.5 s later, so facing follows
        // the target's side half a second late. The sign of localScale.x is the direction that
        // Movve and Attackk push toward.
        if (this.transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }
        if (ground == true)
        {
            doubleJump = false;
        }

        // While hurt the sight lines are not refreshed, and Attackk runs only while neither hurt
        // nor dead.
        if (hurt == false)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // att from this frame is read by Movve on the next frame, so Movve chooses nothing while
        // the target stays inside the attack line.
        if (sightAtt == true && hurt == false && chet == false)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // sk2 lasts just over 2 s. While it is set, Movve is skipped and sk3 cannot expire.
        if (sk2 == true)
        {
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 2f)
            {
                demSkil2 = 0;
                sk2 = false;
            }

        }
        else
        {
            demSkil2 = 0f;
        }
        // Random.Range(1, 10) yields 1 to 9, so Giap's attack plays with a 1-in-9 chance each
        // frame. speed and jumpHigh are overwritten every frame: 3 and 0 during sk3, 10 and 12
        // otherwise. sk3 ends after just over 10 s, but later if sk2 is still running.
        if (sk3 == true)
        {
            int a = Random.Range(1, 10);
            if (a == 3 && sk2 == false)
            {
                Giap.GetComponent<Animator>().Play("attack");
            }
            speed = 3f;
            jumpHigh = 0f;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 10f && sk2 == false)
            {
                demSkil3 = 0;
                sk3 = false;
            }

        }
        else
        {
            jumpHigh = 12f;
            speed = 10f;
            demSkil3 = 0f;
        }
        // Drains Mau at 1 per second, so hu1 = 0.5 costs about 0.5. HealthPla.TruMau is called
        // every frame of the state. When the state ends it clears hurt and die together.
        if (hurt1 == true)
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
        // Same as the light state but at 2 per second, so hu2 = 0.5 costs about 1.
        if (hurt2 == true)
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
        this.transform.localScale = new Vector3(-2.6f, 2.6f, 1f);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        this.transform.localScale = new Vector3(2.6f, 2.6f, 1f);
    }
            /// <summary>
            /// Mirrors the state flags onto this Animator. Giap's Animator gets only skil2 and the
            /// horizontal speed.
            /// </summary>
            void Animm()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt",hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        Giap.GetComponent<Animator>().SetBool("skil2", sk2);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }
    void Movve()
    {
        // Random.Range(1, 100) yields 1 to 99. The ranges are: 1–10 walk along the facing, 11–14
        // halt if grounded, 80 jump, 21–29, 31–49 and 70 try a skill whose cooldown is over. Any
        // other value leaves the velocity unchanged, so walking starts in about 10% of frames.
        int a = Random.Range(1, 100);
        if (hurt == false&&att==false)
        {
            if (a >= 1 && a <= 10)
            {
                if (this.transform.localScale.x > 0f)
                {
                    mybody.velocity = new Vector2(speed, mybody.velocity.y);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }
            }
            if (a > 10 && a < 15)
            {
                if(ground==true)
                mybody.velocity = new Vector2(0f, mybody.velocity.y);
            }
            if(a==80)
            {
                Jumpp();
            }
            if (a > 20 && a < 30&&t1>=max1)
            {
                mybody.velocity = new Vector2(0f, mybody.velocity.y);
                Skill1();
            }
            if (a > 30 && a < 50 && t2 >= max2)
            {
                Skill2();
            }
            if (a ==70&&t3>=max3 )
            {
                mybody.velocity = new Vector2(0f, mybody.velocity.y);
                Skill3();
            }

        }
    }
    /// <summary>
    /// On the ground both branches fire with the same upward speed, which uses up doubleJump. In
    /// the air it jumps once, until Update sees ground again. Both branches are blocked during sk3.
    /// </summary>
    public void Jumpp()
    {
        if (ground==true&&sk3==false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (doubleJump == false&&sk3==false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Pushes forward at a quarter of speed: 2.5 normally and 0.75 during sk3.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (this.transform.localScale.x > 0f)
        {
            mybody.velocity = new Vector2(speed/4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed/4, mybody.velocity.y);
        }

    }
    //------SKILl-------------
    public void Skill1()
    {
        // Outside sk3 it spawns skil1 at this x and y, keeping the prefab's z. During sk3 it plays
        // "boom" on Giap and spawns bom at cekBo 0.2 s later through BanBoom. If neither branch
        // applies, t1 is not reset, so Movve can try again on a later frame.
        if (ground==true&&hurt==false&&sk3==false)
        {
            t1 = 0;
            Instantiate(skil1, new Vector3(this.transform.position.x, this.transform.position.y, skil1.transform.position.z), Quaternion.identity);       
        }
        if (sk3 == true)
        {
            t1 = 0;
            Giap.GetComponent<Animator>().Play("boom");
            StartCoroutine(BanBoom());
        }
    }
    IEnumerator BanBoom()
    {
        if (Giap.activeSelf)
        {
            Giap.GetComponent<Animator>().Play("boom");
        }
        yield return new WaitForSeconds(0.2f);
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }
    public void Skill2()
    {
        // Outside sk3 this only fires the skil2 trigger. Inside sk3 it starts the sk2 state. When
        // the fighter is airborne or hurt, t2 stays unreset.
        if (ground==true&&hurt==false  )
        {
            t2 = 0;
            if (sk3 == false)
            {
                myanim.SetTrigger("skil2");
            }
            if(sk3==true)
            {
                sk2 = true;
            }
        }
    }
    
    /// <summary>
    /// Needs only ground contact. Movve already zeroes the horizontal velocity before calling it.
    /// </summary>
    public void Skill3()
    {
        if (ground==true)
        {
            t3 = 0;
            sk3 = true;
        }
    }
    /// <summary>
    /// For "danh1" and "cau1", sk3 blocks the hurt flags but not the knockback. Random.Range(1, 9)
    /// yields 1 to 8, so 1 hit in 8 throws the fighter away from the collider at 10 horizontal and
    /// jumpHigh vertical (0 during sk3). Other hits give a flat push of 5. "danh1" also plays the
    /// AudioSource and uses the light state; "cau1" uses the heavy one.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "danh1")
        {
            if (sk3 == false)
            {
                this.GetComponent<AudioSource>().Play();
                hurt = true;
                hurt1 = true;
            }
            int a;
            a = Random.Range(1, 9);
            if (a == 1)
            {
                if (sk3 == false)
                {
                    die = true;
                }
                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10f, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10f, jumpHigh);
                }
            }
            else
            {
                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(5f, 0f);
                }
                else
                {
                    mybody.velocity = new Vector2(-5f, 0f);
                }
            }
        }
        if(col.tag == "cau1")
        {
            if (sk3 == false)
            {
                hurt = true;
                hurt2 = true;
            }
            int a;
            a = Random.Range(1, 9);
            if (a == 1)
            {
                if (sk3 == false)
                {
                    die = true;
                }
                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10f, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10f, jumpHigh);
                }
            }
            else
            {
                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(5f, 0f);
                }
                else
                {
                    mybody.velocity = new Vector2(-5f, 0f);
                }
            }
        }
        // The same flags are set again every frame by OnTriggerStay2D, so while the overlap lasts
        // the heavy state restarts each time it ends.
        if(col.tag == "box1" && sk3 == false)
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // Ignores sk3. It always gives the light state and the full knockback.
        if (col.tag == "bay1")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            if (this.transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(10f, jumpHigh);
            }
            else
            {
                mybody.velocity = new Vector2(-10f, jumpHigh);
            }
        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "box1" && sk3 == false)
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
    }
    /// <summary>
    /// For solid contact with "cau1" everything is skipped during sk3, including the knockback.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
     
        if (col.gameObject.tag == "cau1" && sk3 == false)
        {
            hurt = true;
            hurt2 = true;
            int a;
            a = Random.Range(1, 9);
            if (a == 1)
            {
                die = true;
                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10f, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-10f, jumpHigh);
                }
            }
            else
            {
                if (this.transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(5f, 0f);
                }
                else
                {
                    mybody.velocity = new Vector2(-5f, 0f);
                }
            }
        }
    }
}

/*
 * Runs a computer-controlled fighter with a Rigidbody2D and Animator. Each frame Update advances
 * cooldowns, mirrors flags into the animators and, after a three-second start delay, lets Movve
 * randomly walk, halt, jump or try one of three skills. It also tracks ground, facing and attack
 * range. Skill1 starts a delayed dash that holds the sk1 state for 2 s. Skill3 starts the slow sk3
 * state, and during sk3 Skill1 and Skill2 spawn projectiles instead. The trigger and collision
 * callbacks set hurt flags, which Update turns into timed health loss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MatatabiiPl : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// The object tagged "ene", found once in Start. Facing is chosen from its x position.
    /// </summary>
    public GameObject plaa;
    bool R = false,L = false;
    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Set after Movve in each Update, so Movve, Jumpp and the skills see the previous frame's
    /// overlap result.
    /// </summary>
    public bool ground = false;
    public bool doubleJump=false;
    public Transform cek;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public Transform cekBo;
    public GameObject skil3;
    public GameObject bom;
    /// <summary>
    /// Dash state from Skill1. It is counted down in Update, and while it holds, Movve is skipped
    /// and sk3 can neither start nor end.
    /// </summary>
    public bool sk1=false;
    public float demSkil1 = 0f;
    public bool sk3 = false;
    public float demSkil3 = 0f;
    public GameObject Giap;
    /// <summary>
    /// Start-up delay clock. It stops growing after passing 3 s, and Movve waits for it.
    /// </summary>
    public float demm;
    public Transform stat, endd, attt;
    public bool sight,sightAtt;
    public LayerMask mas;
    /// <summary>
    /// Per-skill cooldown clocks. Each is reset to 0 only when its skill actually fires and is
    /// compared with max1, max2 or max3 in Movve.
    /// </summary>
    public float t1,t2,t3;
    public float max1,max2,max3;
    public bool hurt=false;
    public bool hurt1 = false;
    public bool hurt2 = false;
    /// <summary>
    /// Lengths in seconds of the light and heavy hurt states. ht1 and ht2 track elapsed time.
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
        
        // Until demm passes 3, and while hurt, dead or dashing, no new action is chosen.
        if (demm < 3f)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Animm();
        // HealthPla.Mau is read here rather than this object's own Mau. chet is never reset in
        // this class.
        if (HealthPla.Mau <= 0f)
        {
            chet = true;
        }
        if (hurt == false && demm>3f &&chet==false) {
            if (sk1 == false)
            {
                Movve();
            }
            }
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        // Every frame starts a coroutine that sets the facing scale after 0.5 s, so a change of
        // side shows only half a second later.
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

        // Sight is refreshed only while not hurt. sightAtt keeps its last value during a hurt, but
        // Attackk runs only while neither hurt nor dead.
        if (hurt == false)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // When Attackk runs, att is true and blocks Movve on the next frame. The fighter creeps
        // forward instead of choosing actions.
        if (sightAtt == true && hurt == false && chet == false)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // The dash state lasts just over 2 s, long enough to cover SKK1's 0.6 s delay before the
        // push.
        if (sk1 == true)
        {
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 2f)
            {
                demSkil1 = 0;
                sk1 = false;
            }

        }
        else
        {
            demSkil1 = 0f;
        }
        // There is a 1-in-9 chance per frame (Random.Range(1, 10) gives 1 to 9) to replay Giap's
        // "attack" while not dashing. Every frame forces speed 3 and jumpHigh 0 during sk3 and 10
        // and 12 otherwise, which replaces any inspector values. sk3 ends after just over 10 s,
        // and is delayed while sk1 holds.
        if (sk3 == true)
        {
            int a = Random.Range(1, 10);
            if (a == 3 && sk1 == false)
            {
                Giap.GetComponent<Animator>().Play("attack");
            }
            speed = 3f;
            jumpHigh = 0f;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 10f && sk1 == false)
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
        // Health falls 1 per second while hurt1 lasts, and HealthPla.TruMau is called every frame.
        // When time runs out, hurt and die are both cleared.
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
        // Heavy version: 2 per second with HealthPla.TruNhiuMau, ended after hu2 seconds.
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
        this.transform.localScale = new Vector3(-2.9f, 2.9f, 1f);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        this.transform.localScale = new Vector3(2.9f, 2.9f, 1f);
    }
            /// <summary>
            /// Copies the flags to this Animator each frame. Giap's Animator receives only the
            /// horizontal speed.
            /// </summary>
            void Animm()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt",hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        Giap.GetComponent<Animator>().SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }
    void Movve()
    {
        // Random.Range(1, 100) gives 1 to 99. The values map to: 1–10 walk forward, 11–14 stop
        // when grounded, 80 jump, 21–29 Skill1, 31–49 Skill2 and 70 Skill3, the skills only once
        // their cooldowns are over. Values such as 15–20 or 30 do nothing that frame.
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
    /// When grounded both checks pass, so one call also spends the double jump. In the air it lifts
    /// once until ground is seen again. It never lifts during sk3.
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
    /// Forward push at speed/4: 2.5 in the normal state, 0.75 during sk3.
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
        // Outside sk3 it enters the dash state and starts SKK1. During sk3 it plays "boom" and,
        // through BanBoom, spawns bom at cekBo after 0.2 s. If the fighter is airborne or hurt
        // outside sk3, nothing fires and t1 keeps running.
        if (ground==true&&hurt==false&&sk3==false)
        {
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());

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
    /// <summary>
    /// After 0.6 s, sets the horizontal velocity to three times speed along the current facing: 30
    /// with speed 10. Movve is skipped during sk1, so it cannot overwrite the dash.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.6f);
        if (this.transform.localScale.x > 0f)
        {
            mybody.velocity = new Vector2(speed * 3, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed * 3, mybody.velocity.y);
        }

    }
    public void Skill2()
    {
        // Outside sk3 it only fires the skil2 trigger. During sk3 it starts the SKK2 volley and
        // plays Giap's "attack".
        if (ground==true&&hurt==false  )
        {
            t2 = 0;
            if (sk3 == false)
            {
                myanim.SetTrigger("skil2");
            }
            if(sk3==true)
            {
                StartCoroutine(SKK2());
                Giap.GetComponent<Animator>().Play("attack");
            }
        }
    }
    /// <summary>
    /// Spawns three skil3 objects at about 0.1, 0.15 and 0.2 s. Each uses this object's current x
    /// and y and the prefab's own z.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil3, new Vector3(this.transform.position.x, this.transform.position.y, skil3.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.05f);
        Instantiate(skil3, new Vector3(this.transform.position.x, this.transform.position.y, skil3.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.05f);
        Instantiate(skil3, new Vector3(this.transform.position.x, this.transform.position.y, skil3.transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// It cannot start while dashing. This and the sk1 check at the end of sk3 keep the two states
    /// from overlapping.
    /// </summary>
    public void Skill3()
    {
        if (ground==true&&sk1==false)
        {
            t3 = 0;
            sk3 = true;
        }
    }
    /// <summary>
    /// On "danh1" and "cau1" hits, hurt is set only outside sk3, but the knockback is always
    /// applied. Random.Range(1, 9) gives 1 to 8, so one hit in eight throws the fighter away at 10
    /// and jumpHigh (flat during sk3), and the rest push it 5 horizontally. Only "danh1" plays the
    /// sound, and it gives the light state instead of the heavy one.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh1")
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
        if (col.tag == "cau1")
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
        // While the overlap continues, OnTriggerStay2D sets these flags again each frame,
        // restarting the heavy state as soon as it ends.
        if(col.tag == "box1" && sk3 == false)
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // Applies whether or not sk3 is active.
        if(col.tag == "bay1")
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
    /// A solid "cau1" contact outside sk3 gives the heavy state, with the same 1-in-8 split between
    /// launch and push.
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

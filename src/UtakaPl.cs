/*
 * Runs a computer-driven fighter with the same skill set and damage handling as the player
 * fighter, but it chooses its own actions. Update holds Movve back for the first 3 seconds. After
 * that, on each unhurt frame, one random draw in Movve selects at most one of moving, stopping,
 * jumping or a skill whose cooldown has elapsed. Facing follows the target through coroutines that
 * act half a second late. Two linecasts from stat set sight and attack range, and attack range
 * alone switches the attack on. The sk2 and sk3 states and both hurt drains run on per-frame
 * counters in Update, while the callbacks start damage and knockback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Computer-driven fighter. Each frame it counts cooldowns, turns toward the object tagged "ene",
/// rolls a random action, and runs the special-attack and damage states on timers.
/// </summary>
public class UtakaPl : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// Set once in Start and read every frame to decide facing.
    /// </summary>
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
    public Transform bong;
    public GameObject skil1;
    /// <summary>
    /// Spawned at bong whenever a plain sk2, one without sk3, ends, either by timeout or on
    /// touching an "ene" trigger.
    /// </summary>
    public GameObject No;
    public GameObject bom;
    public bool sk2;
    public float demSkil2;
    public bool sk3;
    public float demSkil3;
    /// <summary>
    /// Must carry an Animator. Animm drives it every frame and Skill1 plays "boom" on it whether or
    /// not Giap is active.
    /// </summary>
    public GameObject Giap;
    /// <summary>
    /// Start-delay counter. It stops at its first value above 3, which also lets Movve run.
    /// </summary>
    public float demm;
    public Transform stat;
    public Transform endd;
    public Transform attt;
    /// <summary>
    /// Updated only while unhurt, so both keep their last values during hurt. sightAtt uses the
    /// shorter stat to attt line.
    /// </summary>
    public bool sight;
    public bool sightAtt;
    public LayerMask mas;
    /// <summary>
    /// Seconds since each skill last fired. Movve allows a skill only once its timer reaches the
    /// matching max.
    /// </summary>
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
    float ht1;
    float ht2;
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
        // An object tagged "ene" must exist at start, because its position is compared every frame
        // to set facing.
        plaa = GameObject.FindGameObjectWithTag("ene");
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Animm();
        if (HealthPla.Mau <= 0)
        {
            chet = true;

        }
        // Movve needs no hurt, the start delay passed and chet still false.
        if(hurt==false && demm > 3)
        { 
        if (chet == false)
        {
            Movve();
        }
    }
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);

        // A new coroutine starts every frame, and each one sets the scale half a second later.
        // Facing therefore trails the target's side by 0.5 seconds, with many coroutines pending
        // at once.
        if (transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }
        if (ground==true)
        {
            doubleJump = false;
        }
        if (hurt == false)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // The attack stays on for every frame the target lies on the attt line while unhurt and
        // alive, and att drops on the first frame it does not.
        if (sightAtt == true && hurt == false && chet == false)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // With sk3 on, sk2 spawns a skil1 above on every frame and ends after just over 3 seconds.
        // Without sk3 it ends after more than 5 seconds with a No spawn, but only on a frame where
        // hurt and die are both false, so a hit delays the ending.
        if (sk2 == true)
        {
            if (sk3 == true)
            {
                Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1, skil1.transform.position.z), Quaternion.identity);
                demSkil2 += Time.deltaTime;
                if (demSkil2 > 3)
                {
                    demSkil2 = 0;
                    sk2 = false;
                }
            }
            else
            {
                demSkil2 += Time.deltaTime;
                if (demSkil2 > 5 && hurt==false && die==false)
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
        // Random.Range(1, 30) gives 1 to 29, so each frame has a 1 in 29 chance to fire while sk2
        // is off and Giap is active. At 60 frames per second that is about two shots a second.
        if (sk3 == true)
        {
            int a = Random.Range(1, 30);
            if (a == 3)
            {
                if (sk2==false)
                {
                    if (Giap.activeSelf == true)
                    {
                        cek.gameObject.GetComponent<AudioSource>().Play();
                        Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1, skil1.transform.position.z), Quaternion.identity);
                    }
                }
            }
            // Slower than the player's sk3 speed of 6. As with jumpHigh, these are rewritten every
            // frame.
            speed = 3;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 7)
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
        // Drain works as in Fu: 1 Mau per second for hu1 seconds, or 2 per second for hu2. Either
        // timer ending clears hurt and die.
        if (hurt1 ==true)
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
        if (hurt2 == true)
        {
            Mau -= Time.deltaTime*2;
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
    /// a runs from 1 to 99. 1 to 10 moves forward in the facing direction, 11 to 14 stops if
    /// grounded, and 80 jumps. 21 to 29 fires Skill1, 31 to 49 fires Skill2 and 70 fires Skill3,
    /// each only if its cooldown has elapsed. Any other value leaves velocity unchanged; for
    /// example, a = 25 with t1 below max1 does nothing.
    /// </summary>
    void Movve()
    {
        int a = Random.Range(1, 100);
        if (att == false && hurt == false)
        {
            if (a >= 1 && a <= 10)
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
            if (a > 10 && a < 15)
            {
                if (ground == true)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                }
            }
            if (a == 80)
            {
                Jumpp();

            }
            if (a > 20 && a < 30 && att == false)
            {
                // Horizontal speed is zeroed before Skill1 and Skill3, but not before Skill2.
                if (t1 >= max1)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill1();
                }
            }
            if (a > 30 && a < 50)
            {
                if (t2 >= max2)
                {
                    Skill2();
                }

            }
            if (a == 70)  
            {
                if (t3 >= max3)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill3();
                }
            }
        }
    }
    /// <summary>
    /// The second branch has no ground check, so on the ground both branches run and spend
    /// doubleJump. Update resets it again on the next grounded frame. Both branches are blocked
    /// during sk3.
    /// </summary>
    public void Jumpp()
    {
        if (ground == true && sk3==false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (doubleJump == false && sk3 == false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Called on every in-range frame. The lunge is speed/4: 2.5 normally and 0.75 during sk3.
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
    public void Skill1()
    {
        if (ground == true && hurt == false && sk3 == false)
        {
            t1 = 0;
            myanim.SetTrigger("skil1");
            cek.gameObject.GetComponent<AudioSource>().Play();
            StartCoroutine(SKK1());
        }
        if (sk3 == true)
        {
            t1 = 0;
            Giap.GetComponent<Animator>().Play("boom");
            StartCoroutine(BanBoom());
        }
    }
    /// <summary>
    /// After 0.2 seconds it spawns twelve skil1 objects at the same point and rotation.
    /// </summary>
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
    /// <summary>
    /// Returns Giap to "idle" only if it is active, then drops bom at cekBo.
    /// </summary>
    IEnumerator BanBoom()
    {
        yield return new WaitForSeconds(0.2f);
        if (Giap.activeSelf == true)
        {
            Giap.GetComponent<Animator>().Play("idle");
        }
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }
    /// <summary>
    /// Only starts sk2; Update decides how it ends. Resetting t2 restarts the cooldown that Movve
    /// checks.
    /// </summary>
    public void Skill2()
    {
        if (ground == true && hurt == false)
        {
            cek.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
        }
    }
    /// <summary>
    /// Refused while sk2 runs. Update caps sk3 at just over 7 seconds.
    /// </summary>
    public void Skill3()
    {
        if (ground == true && sk2 == false)
        {
            t3 = 0;
            sk3 = true;
        }
    }

    /// <summary>
    /// Touching an "ene" trigger during a plain sk2 ends it at once with a No spawn. Unlike the
    /// timed ending, this has no hurt or die check. The hit branches below match Fu's: a 1 in 8
    /// launch away from the collider, otherwise a push of 5.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag=="ene" && sk2==true && sk3 == false)
        {
            demSkil2 = 0;
            sk2 = false;
            Instantiate(No, bong.transform.position, Quaternion.identity);
        }
        if (col.tag == "danh1")
        {
            if (sk3 == false)
            {
                GetComponent<AudioSource>().Play();
                hurt = true;
                hurt1 = true;
            }
            int a = Random.Range(1, 9);
            if (a == 1)
            {
                if (sk3 == false)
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
        if (col.tag == "cau1")
        {
            if (sk3 == false)
            {
                hurt = true;
                hurt2 = true;
            }
            int a = Random.Range(1, 9);
            if (a == 1)
            {
                if (sk3 == false)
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
            if (sk3 == false)
            {
                hurt = true;
                hurt2 = true;
                die = true;
            }
        }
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
    /// Reasserts the box1 flags on every physics step of overlap, so the drain lasts as long as the
    /// contact.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "box1")
        {
            if (sk3 == false)
            {
                hurt = true;
                hurt2 = true;
                die = true;
            }
        }
    }
    /// <summary>
    /// Solid-contact cau1 hit. Everything, knockback included, is skipped during sk3.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "cau1")
        {
            if (sk3 == false)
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

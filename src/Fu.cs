/*
 * Drives a player-controlled 2D fighter through public calls. Those calls set movement flags,
 * jump, attack and start three skills, and Update turns the resulting state into velocity, spawned
 * objects and timers each frame. Animm runs before the ground check in Update, so the Animator
 * sees the ground value from the previous frame. Trigger and collision callbacks set hurt flags
 * and knockback, and Update counts those down and clears them. R and L stay set until Move0 clears
 * both, so each MoveR or MoveL needs a later Move0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fu : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject Giap;
    /// <summary>
    /// Held direction flags. If both are set, Update applies L after R, so leftward motion wins.
    /// </summary>
    private bool R;
    private bool L;
    /// <summary>
    /// Start sets it true and this class never clears it. While it is false, Update ignores R and L
    /// and Jumpp does nothing.
    /// </summary>
    public bool activee;
    /// <summary>
    /// Update overwrites speed and jumpHigh every frame: 10 and 12 normally, 6 and 0 while sk3
    /// runs. Inspector values for them do not last past the first frame.
    /// </summary>
    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Recomputed every Update from a circle of radius 0.1 at cek, tested against las.
    /// </summary>
    public bool ground;
    /// <summary>
    /// True once the air jump is spent. It is reset on every frame the body is grounded.
    /// </summary>
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;
    public bool att;
    /// <summary>
    /// Counts seconds since att was set. Once it passes MaxAttTimer, both the counter and att are
    /// reset.
    /// </summary>
    public float attTimer;
    public float MaxAttTimer;
    public Transform cekBan;
    public Transform cekBo;
    public GameObject skil1;
    public GameObject skil2;
    public GameObject bom;
    public bool sk2;
    /// <summary>
    /// sk2 ends after more than 1 second of this count, and the count is zeroed on every frame sk2
    /// is off.
    /// </summary>
    public float demSkil2;
    public bool sk3;
    public float demSkil3;
    /// <summary>
    /// Seconds since each skill last fired. The skill methods zero these, but this class never
    /// compares them with max1 to max3.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    /// <summary>
    /// hurt blocks input movement and most skills. hurt1 drains 1 Mau per second for hu1 seconds,
    /// and hurt2 drains 2 per second for hu2 seconds.
    /// </summary>
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    float ht1;
    float ht2;
    /// <summary>
    /// Either hurt timer clears die when it ends. chet is set once HealthPla.Mau is at or below
    /// zero and is never cleared here.
    /// </summary>
    public bool die;
    public bool chet;
    public float Mau;
    public float mauMax;
    /// <summary>
    /// True while touching a wall in the air; Update then skips input movement.
    /// </summary>
    public bool dinh;
    void Start()
    {
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        activee = true;

    }

    // Update is called once per frame
    void Update()
    {
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Animm();
        if (HealthPla.Mau <= 0)
        {
            chet = true;

        }
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);
        
        // Input velocity is applied only when unhurt, active, not knocked down and not against a
        // wall in the air. This leaves knockback velocity from the hit callbacks alone.
        if (hurt==false && activee == true && die == false && dinh==false)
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
        if (ground == true)
        {
            doubleJump = false;
        }
        if (att == true)
        {
            attTimer +=Time.deltaTime;
            if (attTimer > MaxAttTimer)
			{
				attTimer = 0;
				att = false;
			}
        }
        // While sk2 is on, a skil1 is spawned one unit above at z -1 on every frame. At 60 frames
        // per second that is about 60 copies before sk2 ends after one second.
        if(sk2==true)
        {
            Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 1, -1), Quaternion.identity);
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1)
            {
                demSkil2 = 0;
                sk2 = false;
            }
        }
        else
        {
            demSkil2 = 0;
        }
        if (sk3 == true)
        {
            speed = 6;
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
        // Example: with hu1 = 0.5, about 0.5 Mau is lost before hurt1 ends, and hurt2 with hu2 =
        // 0.5 costs about 1. Either timer ending clears hurt and die, even while the other timer
        // is still running.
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
        if (hurt2 == true)
        {
            Mau -= Time.deltaTime * 2;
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
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }
    /// <summary>
    /// Facing is stored in the sign of localScale.x at size 2.6. Attackk reads that sign to choose
    /// its lunge direction.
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
    public void Move0()
    {
        
        // Clears both directions and stops horizontal motion at once, leaving vertical speed
        // untouched. A knockback keeps its speed.
        R = false;
        L = false;
            if (!hurt) mybody.velocity = new Vector2(0, mybody.velocity.y);
    }
    
    /// <summary>
    /// The second branch runs only in the air, so the fighter gets one extra jump per airborne
    /// stretch. During sk3 jumpHigh is 0, so both branches set vertical speed to zero.
    /// </summary>
    public void Jumpp()
    {
        if (ground == true && activee == true)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (ground == false && doubleJump == false && activee == true)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Lunges at a quarter of speed in the facing direction, 2.5 with speed 10, replacing the
    /// current horizontal velocity. With Giap active it also spawns a skil1 three units above.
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
        if (Giap.activeSelf == true)
        {
            Instantiate(skil1, new Vector3(transform.position.x, transform.position.y + 3, skil1.transform.position.z), Quaternion.identity);
        }
	}
    /// <summary>
    /// Outside sk3 this needs ground and no hurt, and after 0.2 seconds it spawns skil1 at cekBan.
    /// During sk3 it instead drops bom at cekBo, with no ground or hurt check.
    /// </summary>
    public void Skill1()
    {
        if (ground == true && hurt == false && sk3 == false)
        {
            t1 = 0;
            myanim.SetTrigger("skil1");
            StartCoroutine(SKK1());
        }
        if (sk3 == true)
        {
            t1 = 0;
            StartCoroutine(BanBoom());
        }
    }
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.2f);
        Instantiate(skil1, cekBan.transform.position, Quaternion.identity);
    }
    IEnumerator BanBoom()
    {
        yield return new WaitForSeconds(0.2f);
        Instantiate(bom, cekBo.transform.position, Quaternion.identity);
    }
    /// <summary>
    /// Needs ground and no hurt. Outside sk3 it spawns skil2 after 0.2 seconds, and during sk3 it
    /// starts the per-frame sk2 spawning in Update.
    /// </summary>
    public void Skill2()
    {
        if (ground == true && hurt == false)
        {
            t2 = 0;
            if (sk3 == false)
            {
                myanim.SetTrigger("skil2");
                StartCoroutine(SKK2());
            }
            else
            {
                sk2 = true;
            }
        }
    }
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        Instantiate(skil2, cekBan.transform.position, Quaternion.identity);
    }
    /// <summary>
    /// Refused while sk2 runs. Update ends sk3 after just over 7 seconds.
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
    /// Random.Range with ints excludes the upper bound, so a is 1 to 8 and the launch has a 1 in 8
    /// chance. Knockback always points away from the collider's x. During sk3 the hurt flags are
    /// skipped but knockback still applies, and with jumpHigh at 0 the launch is purely horizontal.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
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
        // Same as danh1, but it uses the faster hurt2 drain and plays no sound.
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
        // Sets flags only, with no knockback.
        if (col.tag == "box1")
        {
            if (sk3 == false)
            {
                hurt = true;
                hurt2 = true;
                die = true;
            }
        }
        // Always hurts, knocks down and launches, even during sk3.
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
    /// Reasserts the box1 flags on every physics step of overlap, so the drain keeps running for as
    /// long as contact lasts.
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
    /// Version of cau1 for solid contact. Unlike the trigger, it skips knockback entirely during
    /// sk3.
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
    /// <summary>
    /// Any stay callback from a non-wall contact, or from a wall while grounded, clears dinh. With
    /// several contacts, the last callback decides.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && ground==false)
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
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}

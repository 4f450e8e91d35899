/*
 * Drives a 2D enemy that faces the object tagged "pla", moves at random and attacks when a
 * linecast hits something on mas. It also fires three timed skills chosen by a random roll each
 * frame. Update is the hub: it advances the timers and pushes state flags into the Animator
 * through Animm. It calls Movve only after a three-second start delay and while no skill, hurt or
 * death state holds, then ticks the sk1, sk3, hurt1 and hurt2 timers that end those states.
 * Coroutines spawn skill prefabs in timed bursts. The trigger and collision handlers set the hurt
 * flags and knockback velocity that Update later clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KaguyEn : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject plaa;

    private bool R, L;
    public float speed;
    public float jumpHigh;

    /// <summary>
    /// Recomputed each frame by an overlap circle of radius 0.1 at cek against las; Skill1, Skill2,
    /// Skill3 and Jumpp refuse or change behaviour on it.
    /// </summary>
    public bool ground;
    public bool doubleJump;
    public Transform cek;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public GameObject skil1;
    public Transform[] Bann;
    public GameObject Cat;
    public GameObject Bang;
    public GameObject Lua;
    public GameObject skil21;
    public GameObject skil23;
    public GameObject skil3;
    public GameObject ultii;
    public bool sk1, sk3;
    public float demSkil1, demSkil3;

    public Transform stat, endd, attt;
    public bool sight;
    public bool sightAtt;
    public LayerMask mas;

    public float demm; //đếm giá trị 1 lần sau khi bắt dầu sẽ không đổi
    public float t1; //sẽ liên tục đếm giá trij đã thoát để tung skill
    /// <summary>
    /// Each of t1 to t3 is compared with max1 to max3 in Movve and is reset to 0 only when its
    /// skill actually fires.
    /// </summary>
    public float t2;
    public float t3;
    public float max1; //giá trị tối đa để tung skill
    public float max2;
    public float max3;

    public bool hurt;
    public bool hurt1, hurt2;
    public float hu1, hu2; //thời gian vật lí chưk nhận input
    private float ht1, ht2; //đếm

    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;

    // Start is called before the first frame update
    void Start()
    {
        Mau = mauMax;

        demm = 0;
        t1 = 0;
        t2 = 0;
        t3 = 0;

        // Looked up once here, so any Inspector value in plaa is overwritten.
        plaa = GameObject.FindGameObjectWithTag("pla");

        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // demm stops growing once it passes 3, so Movve's demm > 3 gate opens about three seconds
        // after Start and stays open.
        if (demm < 3) { demm += Time.deltaTime; }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        Animm();

        // Death is read from HealthEne.Mau rather than this object's Mau, and nothing here clears
        // chet, so movement and attacks stay off afterwards.
        if (HealthEne.Mau <= 0) { chet = true; }

        // Movve runs before ground is recomputed, so it and Jumpp see the previous frame's ground
        // value.
        if (!hurt && !sk3 && !sk1 && demm > 3 && !chet) { Movve(); }

        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);

        // A new coroutine starts every frame and sets the scale 0.5 seconds later, so facing
        // follows the player with a half-second lag.
        if (transform.position.x > plaa.transform.position.x) { StartCoroutine(XOOay1()); }
        else { StartCoroutine(XOOay2()); }



        if (ground) { doubleJump = false; }

        //AI/////////////////////////////////////////////
        if (!hurt)
        {
            Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
            // Both linecasts are refreshed only while not hurt; sight is stored but only sightAtt
            // drives behaviour here.
            sight = Physics2D.Linecast(stat.transform.position, endd.transform.position, mas);

            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }

        // sightAtt is only refreshed while not hurt, and Attackk runs only while neither hurt nor
        // dead, so a stun keeps its knockback.
        if (sightAtt && !hurt && !chet) { Attackk(); } else { att = false; }
        ////////////////////////////////////////////

        if (sk1)
        {
            demSkil1 += Time.deltaTime;
            // sk1 lasts just over 2 seconds, keeping Movve locked while SKK1 runs its 1.2-second
            // burst.
            if (demSkil1 > 2) { demSkil1 = 0; sk1 = false; }
        }
        else { demSkil1 = 0; }
        if (sk3)
        {
            // While sk3 holds, the enemy is pinned to the origin every frame; after just over 6
            // seconds the body is made non-kinematic again.
            transform.position = new Vector3(0, 0, transform.position.z);
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 6) { mybody.isKinematic = false; demSkil3 = 0; sk3 = false; }
        }
        else { demSkil3 = 0; }

        if (hurt1)
        {
            // hurt1 drains Mau at 1 per second and hurt2 at 2 per second, so with hu1 = 0.5 about
            // 0.5 is lost. Both can run at once; whichever timer ends first clears hurt and die
            // while the other keeps draining.
            Mau -= Time.deltaTime; HealthEne.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1) { die = false; ht1 = 0; hurt = false; hurt1 = false; }
        }
        if (hurt2)
        {
            Mau -= 2 * Time.deltaTime; HealthEne.TruNhiuMau();
            ht2 += Time.deltaTime;
            if (ht2 > hu2) { die = false; ht2 = 0; hurt = false; hurt2 = false; }
        }

    }

    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);

        // A negative x scale mirrors the sprite, and Movve and Attackk read this sign to pick a
        // direction.
        transform.localScale = new Vector3(-2.7f, 2.7f, 1);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(2.7f, 2.7f, 1); ;
    }

    void Animm()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);

        // The speed parameter gets the absolute horizontal velocity, so walking either way gives
        // the same value.
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));//đơn vị số thập phân
    }

    void Movve()
    {
        // The integer range excludes 150, giving 1 to 149. Values 1 to 10 walk, 11 to 14 stop, 80
        // jumps, 21 to 24 try Skill1, 31 to 37 try Skill2 and 41 to 44 try Skill3; any other value
        // does nothing this frame.
        int i = Random.Range(1, 150);

        // att here is the previous frame's value, because Attackk runs after Movve in Update.
        if (!hurt && !att)
        {
            if (i >= 1 && i <= 10)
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
            if (i > 10 && i < 15)
            {
                // Stopping only when grounded keeps momentum during a jump.
                if (ground) { mybody.velocity = new Vector2(0, mybody.velocity.y); ; }
            }
            if (i == 80) { Jumpp(); }

            if (i > 20 && i < 25)
            {
                // Velocity is zeroed even when Skill1 then declines because the enemy is airborne
                // or hurt.
                if (t1 >= max1) { ; mybody.velocity = new Vector2(0, mybody.velocity.y); Skill1(); }
            }
            if (i > 30 && i < 38)
            {
                if (t2 >= max2) { Skill2(); }
            }

            if (i > 40 && i < 45)
            {
                // Skill3 is only tried when the player is within 8 units horizontally.
                if (Mathf.Abs(transform.position.x - plaa.transform.position.x) < 8)
                {
                    if (t3 >= max3) { mybody.velocity = new Vector2(0, mybody.velocity.y); Skill3(); }
                }
            }
        }

    }

    public void Jumpp()
    {
        // When grounded, both branches run and doubleJump ends true; an airborne call launches
        // only if doubleJump is still false.
        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }

        if (!doubleJump)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }

    public void Attackk()
    {
        // att stays true each frame sightAtt holds, and Update sets it false otherwise; meanwhile
        // the enemy creeps forward at a quarter of speed.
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

    //SKILL

    public void Skill1()
    {
        if (ground && !hurt)
        {
            // The timer resets only on success, so a refused attempt retries on the next matching
            // roll.
            t1 = 0; sk1 = true; StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// Spawns skil1 at Bann[0] through Bann[5], then repeats the sweep: 12 spawns 0.1 seconds
    /// apart, about 1.2 seconds in all. Bann needs at least six entries.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[0].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[1].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[2].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[3].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[4].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[5].transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[0].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[1].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[2].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[3].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[4].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(skil1, Bann[5].transform.position, Quaternion.identity);
    }

    public void Skill2()
    {
        if (ground && !hurt)
        {
            t2 = 0;
            StartCoroutine(SKK2());
        }
    }

    IEnumerator SKK2()
    {
        // ii is 1, 2 or 3, each with equal chance.
        int ii = Random.Range(1, 4);
        if (ii == 1)
        {
            // Cat, Bang and Lua spawn at their prefab's own stored position, not relative to the
            // enemy; the follow-up projectiles spawn at cek three times, 0.3 seconds apart.
            Instantiate(Cat, Cat.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil21, cek.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil21, cek.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil21, cek.transform.position, Quaternion.identity);
        }

        if (ii == 2)
        {
            yield return new WaitForSeconds(0.1f);
            Instantiate(Bang, Bang.transform.position, Quaternion.identity);
        }

        if (ii == 3)
        {
            Instantiate(Lua, Lua.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil23, cek.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil23, cek.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil23, cek.transform.position, Quaternion.identity);
        }

    }

    public void Skill3()
    {
        if (!hurt && ground)
        {
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }

    }

    /// <summary>
    /// Spawns ultii at once, snaps to the origin after 0.2 seconds, then spawns skil3 one second
    /// later, about 1.2 seconds after the skill started.
    /// </summary>
    IEnumerator SKK3()
    {
        //Animation
        Instantiate(ultii, ultii.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.2f);
        // With a maximum step of 1000, this lands exactly on the origin from anywhere within 1000
        // units.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 0, transform.position.z), 1000);
        // Kinematic mode keeps gravity and collisions from moving the body while Update pins it to
        // the origin.
        mybody.isKinematic = true;
        yield return new WaitForSeconds(1.0f);
        Instantiate(skil3, new Vector3(0, 1.5f, skil3.transform.position.z), Quaternion.identity);

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // A "danh" hit plays the attached AudioSource and starts the hurt1 drain.
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;hurt1 = true;
            // The roll gives 1 to 8, so there is a 1-in-8 chance of die plus a launch of (speed,
            // jumpHigh) away from the collider's x. Otherwise the enemy slides away at half speed
            // with vertical velocity zeroed.
            int i = Random.Range(1, 9);
            if (i == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }

        // Same roll and knockback as "danh", but it starts the faster hurt2 drain and plays no
        // sound.
        if (col.tag == "cau")
        {
            hurt = true; hurt2 = true;
            int i = Random.Range(1, 9);
            if (i == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }

        // A "box" sets die with no knockback; OnTriggerStay2D repeats this for as long as the
        // overlap lasts.
        if (col.tag == "box")
        {
            hurt = true; hurt2 = true;
            die = true;
        }

        // A "bay" hit always sets die and launches with a fixed horizontal speed of 10 rather than
        // speed.
        if (col.tag == "bay") 
        {
            hurt = true; hurt1 = true; die = true;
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
        if (col.tag == "box")
        {
            hurt = true; hurt2 = true;
            die = true;
        }
    }


    /// <summary>
    /// Solid-collision counterpart of the "cau" trigger, with identical flags and knockback.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "cau")
        {
            hurt = true; hurt2 = true;
            int i = Random.Range(1, 9);
            if (i == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }
    }

    /// <summary>
    /// Re-rolls on every physics step of contact, so a launch becomes likely over sustained
    /// contact, and the hurt flags are re-set soon after Update clears them.
    /// </summary>
    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "cau")
        {
            hurt = true; hurt2 = true;
            int i = Random.Range(1, 9);
            if (i == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }
    }
}

/*
 * Drives a 2D player character from button calls. Public methods set movement flags, jump, attack
 * or start one of three skills, and Update turns those flags into Rigidbody2D velocity each frame.
 * Update also runs the timers that end attacks, skills and hurt states, and Animm passes every
 * state flag to the Animator. Skill effects come from coroutines that instantiate prefabs on fixed
 * delays. Trigger and collision callbacks set hurt, knockdown and wall flags and push the body
 * away from what hit it, and while a hurt flag is on, Update drains Mau and calls into HealthPla.
 */
using System.Collections;
using UnityEngine;

public class Kaguy : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// Held movement flags: MoveR and MoveL set them and only Move0 clears them, so velocity keeps
    /// being applied every frame until Move0 is called.
    /// </summary>
    private bool R;
    private bool L;
    public  bool activee;

    public float speed;
    public float jumpHigh;

    /// <summary>
    /// Refreshed each Update from a 0.1-unit circle overlap at cek against the las layers; Jumpp
    /// and the skill methods read the value left by the last Update.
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

    public GameObject Cat, Bang, Lua;
    public GameObject skil21;

    public GameObject skil23;
    public GameObject skil3;

    public GameObject ultii;

    public bool sk1, sk3;
    public float demSkil1, demSkil3;
    /// <summary>
    /// Cooldown timers: each grows by deltaTime every frame and is reset to zero when its skill
    /// starts, and KaguyControl compares them with max1..max3 to show the skill buttons.
    /// </summary>
    public float t1, t2, t3;
    public float max1, max2, max3;
    /// <summary>
    /// hurt blocks movement and skill starts; hurt1 and hurt2 pick the drain rate and last hu1 and
    /// hu2 seconds, timed by ht1 and ht2.
    /// </summary>
    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;
    public bool die;
    public bool chet;

    public float Mau, mauMax;
    public bool dinh;

    // Start is called before the first frame update
    void Start()
    {
        Mau = mauMax;
        t1 = 0f;
        t2 = 0f;
        t3 = 0f;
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
        // chet is only ever set true here, so once HealthPla.Mau reaches zero the Animator keeps
        // receiving chet true.
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }
        ground = Physics2D.OverlapCircle(cek.transform.position, 0.1f, las);

        // Skipped while hurt, knocked down, touching a wall in the air or casting skill 1, so the
        // knockback velocity set by the callbacks is not overwritten. If both R and L are set, L
        // is applied second and wins.
        if (activee && !hurt && !die && !dinh && !sk1)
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

        // sk1 holds for just over 2 seconds, longer than the 1.2 seconds SKK1 needs for its twelve
        // spawns at 0.1-second steps.
        if (sk1)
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
            demSkil1 = 0;
        }

        // While sk3 is on, position is forced to the origin (keeping z) every frame for about 6
        // seconds, then the body is made dynamic again, undoing the isKinematic set in SKK3.
        if (sk3)
        {
            transform.position = new Vector3(0f, 0f, transform.position.z);
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 6f)
            {
                mybody.isKinematic = false;
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            demSkil3 = 0;
        }

        // Drains Mau at 1 per second and calls HealthPla.TruMau once per frame until hu1 seconds
        // pass; e.g. hu1 = 0.5 costs about 0.5 of Mau. Expiry also clears die, ending a knockdown.
        if (hurt1)
        {
            Mau -= Time.deltaTime;
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0f;
                hurt = false;
                hurt1 = false;
            }
        }

        if (hurt2)
        {
            // Same as the hurt1 drain but at 2 per second with HealthPla.TruNhiuMau; whichever of
            // hurt1 and hurt2 ends first clears the shared hurt and die flags.
            Mau -= 2f * Time.deltaTime;
            HealthPla.TruNhiuMau();
            ht2 += Time.deltaTime;
            if (ht2 > hu2)
            {
                die = false;
                ht2 = 0f;
                hurt = false;
                hurt2 = false;
            }
        }
    }

    /// <summary>
    /// Called before Update refreshes ground, so the Animator sees the previous frame's ground
    /// value; speed uses the absolute horizontal velocity so both directions animate alike.
    /// </summary>
    private void Animm()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }

    // Ham danh cho man hinh
    public void MoveR()
    {
        // The sign of localScale.x records facing; Attackk reads it to pick the lunge direction.
        transform.localScale = new Vector3(2.7f, 2.7f, 1f);
        R = true;
    }

    public void MoveL()
    {
        transform.localScale = new Vector3(-2.7f, 2.7f, 1f);
        L = true;
    }

    /// <summary>
    /// Stops horizontal motion at once instead of letting the body glide, unless a knockback is on.
    /// </summary>
    public void Move0()
    {
        R = false;
        L = false;
        if (!hurt) mybody.velocity = new Vector2(0f, mybody.velocity.y);
    }

    public void Jumpp()
    {
        // ground does not change inside this call, so at most one of the two branches runs per
        // press.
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
        if (transform.localScale.x > 0f)
        {
            // Lunges at a quarter of speed in the facing direction, e.g. speed 8 gives 2; the
            // Update movement block overrides this next frame if R or L is still set.
            mybody.velocity = new Vector2(speed / 4f, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed / 4f, mybody.velocity.y);
        }
    }

    public void Skill1()
    {
        if (ground && !hurt)
        {
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
    }

    /// <summary>
    /// Spawns skil1 twelve times, 0.1 seconds apart, cycling Bann[0] through Bann[5] twice, so Bann
    /// must hold at least six transforms.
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

    private IEnumerator SKK2()
    {
        // Random.Range with ints excludes the upper bound, so kk is 1, 2 or 3 with equal chance,
        // and each value picks one effect set.
        int kk = Random.Range(1, 4);
        if (kk == 1)
        {
            // Cat, Bang and Lua spawn at their own prefab positions, while the skil21 and skil23
            // copies appear at cek, 0.3 seconds apart.
            Instantiate(Cat, Cat.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil21, cek.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil21, cek.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(skil21, cek.transform.position, Quaternion.identity);
        }
        if (kk == 2)
        {
            yield return new WaitForSeconds(0.1f);
            Instantiate(Bang, Bang.transform.position, Quaternion.identity);
        }
        if (kk == 3)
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

    IEnumerator SKK3()
    {
        Instantiate(ultii, ultii.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        // A step of 1000 reaches the origin in one call from any point within 1000 units;
        // kinematic mode then keeps gravity from moving the body while Update keeps it pinned.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(0f, 0f, transform.position.z), 1000f);
        mybody.isKinematic = true;
        yield return new WaitForSeconds(1f);
        Instantiate(skil3, new Vector3(0f, 1.5f, skil3.transform.position.z), Quaternion.identity);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh1")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // k runs from 1 to 8, so one hit in eight sets die and launches the body up and away
            // at full speed; otherwise it slides away at half speed with vertical velocity zeroed.
            // Away means positive x when this object is right of the collider.
            int k = Random.Range(1, 9);
            if (k == 1)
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
                    mybody.velocity = new Vector2(speed / 2f, 0f);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2f, 0f);
                }
            }
        }
        if (col.tag == "cau1")
        {
            hurt = true;
            hurt2 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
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
                    mybody.velocity = new Vector2(speed / 2f, 0f);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2f, 0f);
                }
            }
        }
        // Sets no velocity, unlike the other tags; OnTriggerStay2D reapplies these flags each
        // physics step while overlapping, so the hurt2 drain starts again as soon as its timer
        // clears.
        if (col.tag == "box1")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        if (col.tag == "bay1")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            // Always a knockdown, with a fixed horizontal push of 10 whatever speed is.
            if (transform.position.x > col.transform.position.x)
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
        if (col.tag == "box1")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Same rule as the cau1 trigger branch, for cau1 objects that touch this body as solid
        // colliders.
        if (col.gameObject.tag == "cau1")
        {
            hurt = true;
            hurt2 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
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
                    mybody.velocity = new Vector2(speed / 2f, 0f);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2f, 0f);
                }
            }
        }
    }

    private void OnCollisionStay2D(Collision2D col)
    {
        // Every staying contact rewrites dinh, so a non-wall contact in the same step sets it
        // false again; OnCollisionExit2D also clears it on leaving a wall.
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
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}

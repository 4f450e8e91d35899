/*
 * Runs an AI-controlled opponent that tracks the object tagged "ene" as its target. Update waits
 * about 3 s (demm), then each frame lets Movve roll a random action, turns to face the target with
 * a half-second lag, casts two sight lines, and attacks while the stat-to-attt line hits layers
 * mas. Skill flags sk1 and sk3 time out in Update, and Animm mirrors state into the Animator. Hits
 * come through trigger and collision callbacks by tag and set hurt flags, which Update converts
 * into a per-frame drain of Mau and calls into HealthPla until hu1 or hu2 seconds pass; unlike
 * KillBee, no skill here blocks damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MadaRiPla : MonoBehaviour {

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
	public Transform cek1;
	public GameObject skil2;
    public GameObject clone;
	public GameObject skil3;
	public bool sk1;
	public bool sk3;
	public float demSkil1;
	public float demSkil3;
	public Transform stat;
	public Transform endd;
    public Transform attt;
	public bool sight;
    public bool sightAtt;
	public LayerMask mas;
	public float demm;
	public float t1;
	public float t2;
	public float t3;
	public float max1;public float max2;public float max3;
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
	// Use this for initialization
	void Start () {
		Mau = mauMax;
		demm = 0;
		t1 = 0;
		t2 = 0;
		t3 = 0;
		// The target is looked up once; later reads of plaa need an object tagged "ene" to exist
		// when Start runs.
		plaa = GameObject.FindGameObjectWithTag("ene");
		mybody = GetComponent<Rigidbody2D>();
		myanim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// demm stops counting near 3 (it can overshoot by one frame's delta), and Movve starts
		// only once it exceeds 3, giving roughly a 3 s idle after spawning.
		if(demm < 3)
		{
			demm += Time.deltaTime;
		}
		t1 += Time.deltaTime;
		t2 += Time.deltaTime;
		t3 += Time.deltaTime;
		Animm();
		//---HP
		if(HealthPla.Mau <= 0)
		{
			chet = true;
		}
		//--movve 
		if(!hurt && !sk3 && demm > 3 && !chet)
		{
			Movve();
		}
		//---di chuyen
		ground = Physics2D.OverlapCircle(cek.transform.position,0.1f,las);
		// A new coroutine starts every frame, so each flip lands 0.5 s after that frame's
		// comparison and facing trails the target's side by half a second.
		if(transform.position.x > plaa.transform.position.x)
		{
			StartCoroutine(XOOay1());
		}
		else
		{
			StartCoroutine(XOOay2());
		}

		if(ground)
		{
			doubleJump = false;
		}
		// While hurt, sight and sightAtt keep their last values, but no attack runs while hurt or
		// dead.
		if(!hurt)
		{
		 	Debug.DrawLine(stat.transform.position, endd.transform.position, Color.green);
        sight = Physics2D.Linecast(stat.transform.position,endd.transform.position,mas);
        Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);

        sightAtt = Physics2D.Linecast(stat.transform.position,attt.transform.position,mas);
		}
        if(sightAtt && !hurt && !chet)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
		//--------skill
		 if(sk1)
		 {
			 demSkil1 += Time.deltaTime;
			 // sk1 lasts just over 3 s; here it only drives the "skil1" animator bool and blocks
			 // Skill3.
			 if(demSkil1 > 3f)
			 {
				 demSkil1 = 0;
				 sk1 = false;
			 }
		 }
         else
		 {
			 demSkil1 = 0;
		 }

		if(sk3)
		 {
			 // During sk3 jumpHigh is 0, so Jumpp and knockback launches add no upward speed;
			 // otherwise it is reset to 12 each frame. sk3 ends after 5 s.
			 jumpHigh = 0;
			  demSkil3 += Time.deltaTime;
			 if(demSkil3 > 5f)
			 {
				 demSkil3 = 0;
				 sk3 = false;
			 }}
			 else
			 {
				  jumpHigh = 12f;
				  demSkil3 = 0;
			 }
			 

// ---------------------hurt-----------------
		if(hurt1)
		{
			// hurt1 drains 1 Mau per second and hurt2 drains 2 per second; both can run at once,
			// and whichever finishes first clears hurt.
			Mau -= Time.deltaTime;
			HealthPla.TruMau();
			ht1 += Time.deltaTime;
			if(ht1 > hu1)
			{
				die = false;
				ht1 = 0;
				hurt = false;
				hurt1 = false;
			}}
			if(hurt2)
		{
			Mau -= 2*Time.deltaTime;
			HealthPla.TruNhiuMau();
			ht2 += Time.deltaTime;
			if(ht2 > hu2)
			{
				die = false;
				ht2 = 0;
				hurt = false;
				hurt2 = false;
			}}
	}

		IEnumerator XOOay1()
		{
		yield return new WaitForSeconds(0.5f);
			transform.localScale = new Vector3(-2.2f,2.2f,1);
		}
		IEnumerator XOOay2()
		{
		yield return new WaitForSeconds(0.5f);
			transform.localScale = new Vector3(2.2f,2.2f,1);
		}

	void Animm()
	{
		myanim.SetBool("ground",ground);
		myanim.SetBool("att",att);
		myanim.SetBool("hurt",hurt);
		myanim.SetBool("skil1",sk1);
		myanim.SetBool("skil3",sk3);
		myanim.SetBool("die",die);
		myanim.SetBool("chet",chet);

		myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
	}
	void Movve()
	{
		// k is 1..149 each frame: 1–10 walk in the facing direction, 11–14 stop when grounded, 80
		// jumps, 21–24 Skill1, 31–37 Skill2, 41–44 Skill3 when within 8 units; other values do
		// nothing. The rates are per frame, so at 60 fps a jump roll comes about once every 2.5 s.
		int k  = Random.Range(1,150	);
		if(!hurt && !att)
		{
		if(k >= 1 && k <= 10)
		{
			if(transform.localScale.x > 0)
			{
			mybody.velocity = new Vector2(speed,mybody.velocity.y);
			}
			else
			{
			mybody.velocity = new Vector2(-speed,mybody.velocity.y);
			}
		}
		if(k > 10 && k < 15 && ground)
		{
			mybody.velocity = new Vector2(0,mybody.velocity.y);
		}
		if(k == 80)
		{
			Jumpp();
		}
         // Skill rolls also need the cooldowns: t1, t2 and t3 must reach max1, max2 and max3, and
         // each Skill method resets its timer only when its own guard passes.
         if(k > 20 &&  k < 25 && t1 >= max1)
		{
			mybody.velocity = new Vector2(0,mybody.velocity.y);
			Skill1();	
		}
		if(k > 30 && k < 38 && t2 >= max2)
		{
			Skill2();
		}
		if(k > 40 && k < 45 )
		{
			if(Mathf.Abs(transform.position.x-plaa.transform.position.x) < 8 && t3 >= max3)
			{
				mybody.velocity = new Vector2(0,mybody.velocity.y);
				Skill3();
			}
		}
		}
	}
	public void Jumpp()
	{
		if(ground)
		{
			mybody.velocity = new Vector2(mybody.velocity.x,jumpHigh);
		}
		// This branch does not test ground, so a grounded call sets doubleJump too; Update clears
		// it again while the ground check still holds.
		if(!doubleJump)
		{
			mybody.velocity = new Vector2(mybody.velocity.x,jumpHigh);
			doubleJump = true;
		}
	}
	public void Attackk()
	{
		att = true;
		if(transform.localScale.x > 0)
		{
		// Lunges at a quarter of speed in the facing direction, e.g. speed 8 gives 2.
		mybody.velocity = new Vector2(speed/4,mybody.velocity.y);
		}
		else
		{
		mybody.velocity = new Vector2(-speed/4,mybody.velocity.y);
		}
	}
	public void Skill1()
	{
		if(ground && !hurt && !sk3)
		{
		t1 = 0;
		sk1 = true;
		}
	}
	public void Skill2()
	{
		if(ground && !hurt)
		{
			t2 = 0;
		// Four clones spawn at the same point, cek (the ground-check transform); t2 resets only
		// when grounded and not hurt.
		Instantiate(clone,cek.transform.position,Quaternion.identity);
		Instantiate(clone,cek.transform.position,Quaternion.identity);
		Instantiate(clone,cek.transform.position,Quaternion.identity);
		Instantiate(clone,cek.transform.position,Quaternion.identity);

		}
	}
	public void Skill3()
	{
		// Skill3 requires sk1 to be off, and Skill1 requires sk3 to be off, so the two skills
		// never overlap.
		if(!hurt && !die && !sk1 && ground)
		{
			t3 = 0;
		sk3 = true;
		
		StartCoroutine(SKK3());
		}
	}
	IEnumerator SKK3()
	{
		yield return new WaitForSeconds(0.5f);
        // Nine projectiles spawn at fixed world positions, x = 8, 4, 0, -4, -8, -4, 0, 4, 8 at y =
        // 8, one every 0.5 s, sweeping across and back over 4.5 s, inside sk3's 5 s window; z
        // comes from the prefab, and nothing is relative to this object.
        Instantiate(skil3,new Vector3(8f,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(4f,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(0,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(-4f,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(-8f,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(-4f,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(0,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(4,8f,skil3.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
        Instantiate(skil3,new Vector3(8,8f,skil3.transform.position.z),Quaternion.identity);
	}

	/// <summary>
	/// Applies the same knockback roll as the hit handlers but takes direction from plaa instead of
	/// a collider; e.g. speed 8 gives a push of 4, or a launch of 8 sideways plus jumpHigh upward.
	/// </summary>
	public void Dauu()
	
	{
		int k = Random.Range(1,9);
			if(k == 1)
			{
				die = true;
				if(transform.position.x > plaa.transform.position.x)
					{
						mybody.velocity = new Vector2(speed,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-speed,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > plaa.transform.position.x)
				{
					mybody.velocity = new Vector2(speed/2,0);
				}
				else
				{
					mybody.velocity = new Vector2(-speed/2,0);
				}
			}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "danh1")
		{

				GetComponent<AudioSource>().Play();
				hurt = true;
				hurt1 = true;
			
			// One roll in eight (k is 1..8) sets die and launches away by speed and jumpHigh;
			// otherwise a flat push at half speed away from the attacker.
			int k = Random.Range(1,9);
			if(k == 1)
			{
				
				die = true;
				
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(speed,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-speed,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(speed/2,0);
				}
				else
				{
					mybody.velocity = new Vector2(-speed/2,0);
				}
			}
		}
		if(col.tag == "cau1")
		{
		
				hurt = true;
				hurt2 = true;
			

			int k = Random.Range(1,9);
			if(k == 1)
			{
				
					die = true;
				
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(speed,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-speed,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(speed/2,0);
				}
				else
				{
					mybody.velocity = new Vector2(-speed/2,0);
				}
			}
		}
		
		if(col.tag == "box1")
		{
			
				hurt = true;
				hurt2 = true;
				die = true;
			
		}
		if(col.tag == "bay1")
		{
			
			hurt = true;
			hurt1 = true;
			die = true;

			
				if(transform.position.x > col.transform.position.x)
				{
					// bay1 uses a fixed 10 units sideways regardless of speed.
					mybody.velocity = new Vector2(10f,jumpHigh);
				}
				else
				{
					mybody.velocity = new Vector2(-10f,jumpHigh);
				}
		}
	}
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.tag == "box1")
		{
			
				hurt = true;
				hurt2 = true;
				die = true;
			
		}

	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "cau1")
		{
			
				hurt = true;
				hurt2 = true;
			

			int k = Random.Range(1,9);
			if(k == 1)
			{
				
					die = true;
				
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(speed,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-speed,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(speed/2,0);
				}
				else
				{
					mybody.velocity = new Vector2(-speed/2,0);
				}
			}
		}
	}
	void OnCollisionStay2D(Collision2D col)
	{
		// This runs every physics step while touching cau1, so hurt2 keeps being re-set and the
		// one-in-eight knockdown is rolled again each step.
		if(col.gameObject.tag == "cau1")
		{
			hurt = true;
			hurt2 = true;
			
		

			int k = Random.Range(1,9);
			if(k == 1)
			{
				
					die = true;
				
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(speed,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-speed,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(speed/2,0);
				}
				else
				{
					mybody.velocity = new Vector2(-speed/2,0);
				}
			}
		}
	}
}

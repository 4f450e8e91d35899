/*
 * Drives a player character from external input calls: MoveR, MoveL and Move0 set direction flags,
 * and Update turns them into Rigidbody2D velocity each frame, gated by hurt, activee, die and
 * dinh. Jumpp, Attackk and the Skill methods set state flags that Update times out, and Animm
 * mirrors them into this Animator and into Giap's Animator. Hits arrive through trigger and
 * collision callbacks by tag. They set hurt flags that Update turns into a per-frame drain of Mau
 * and calls into HealthPla until hu1 or hu2 seconds pass. While sk3 is on, most hits cause no
 * hurt, speed drops to 3 and jumping is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KillBee : MonoBehaviour {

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
	public Transform cekBo;
	public GameObject bom;

	//---------skill 
	public bool sk1;
	public float demSkil1;
	public bool sk2;
	public float demSkil2;
	public bool sk23;
	public float demSkil23;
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
		// Seconds since each skill was last triggered; Skill1, Skill2 and Skill3 reset them to
		// zero.
		t1 += Time.deltaTime;
		t2 += Time.deltaTime;
		t3 += Time.deltaTime;

		Animm();

	//-----HP
		if(HealthPla.Mau <= 0)
		{
			// chet follows the shared static HealthPla.Mau, not this object's own Mau.
			chet = true;
		}
	//---
	//---di chuyen
		ground = Physics2D.OverlapCircle(cek.transform.position,0.1f,las);
		
		
		// Input moves the body only when not hurt, active, not knocked down and not pinned to a
		// wall in the air, so knockback velocities from the hit handlers are left alone; vertical
		// velocity is kept so gravity and jumps continue.
		if(!hurt && activee && !die && !dinh)
		{
		// If both R and L are set, L wins because its assignment runs second.
		if(R)
		{
			mybody.velocity = new Vector2(speed, mybody.velocity.y);
		}
		if(L)
		{
			
			mybody.velocity = new Vector2(-speed,mybody.velocity.y);
			
		}
		}


		if(ground)
		{
			// Landing restores the air jump that Jumpp consumes.
			doubleJump = false;
		}
		if(att)
         {
             attTimer += Time.deltaTime;
             // Attack state lasts just over MaxAttTimer seconds, then clears so Animm drops the
             // "att" animator bool.
             if(attTimer > MaxAttTimer)
             {
                 attTimer = 0;
                 att = false;
             }
         }
// PHAN SKILL
         if(sk1)
		 {
			 // sk1 times out after 2 s, sk2 after 3 s and sk23 after 2 s; each counter is zeroed
			 // while its flag is off, so the next use starts from zero.
			 demSkil1 += Time.deltaTime;
			 if(demSkil1 > 2f)
			 {
				 activee = true;
				 demSkil1 = 0;
				 sk1 = false;
			 }
		 }
         else
		 {
			 demSkil1 = 0;
		 }
		 if(sk2)
		 {
			 demSkil2 += Time.deltaTime;
			 if(demSkil2 > 3f)
			 {
				 activee = true;
				 demSkil2 = 0;
				 sk2 = false;
			 }}
			 else
			 {
				 demSkil2 = 0;
			 }
		
		 if(sk23)
		 {
			 demSkil23 += Time.deltaTime;
			 if(demSkil23 > 2f)
			 {
				 activee = true;
				 demSkil23 = 0;
				 sk23 = false;
			 }}
			 else
			 {
				 demSkil23 = 0;
			 }
		
		 if(sk3)
		 {
			 // While sk3 is on, speed and jumpHigh are forced every frame to 3 and 0; when it is
			 // off they are forced to 10 and 12, so inspector values for these two fields are
			 // overwritten on the first frame.
			 speed = 3f;
			 jumpHigh = 0;
			  demSkil3 += Time.deltaTime;
			 // sk3 cannot end while sk1 or sk2 is active, so it can run past 10 s until both
			 // clear.
			 if(demSkil3 > 10f && !sk1 && !sk2)
			 {
				 demSkil3 = 0;
				 sk3 = false;
			 }}
			 else
			 {
				  jumpHigh = 12f;
				   speed = 10f;
				  demSkil3 = 0;
			 }
// ---------------------hurt-----------------
		if(hurt1)
		{
			// Damage is time based: hurt1 drains 1 Mau per second for hu1 seconds and hurt2 drains
			// 2 per second for hu2 seconds, e.g. hu1 = 0.5 costs 0.5 Mau. Both can run at once,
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
	void Animm()
	{
		myanim.SetBool("ground",ground);
		myanim.SetBool("att",att);
		myanim.SetBool("skil1",sk1);
		myanim.SetBool("skil2",sk2);
		myanim.SetBool("skil3",sk3);
		myanim.SetBool("hurt",hurt);
		myanim.SetBool("die",die);
		myanim.SetBool("chet",chet);

		myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
		Giap.GetComponent<Animator>().SetBool("skil2",sk23);
	}
		public void MoveR()
	{
		// The sign of localScale.x is the facing direction that Attackk and SKK1 read.
		transform.localScale = new Vector3(2.7f,2.7f,1f);
		R = true;
	}
	public void MoveL()
	{
		transform.localScale = new Vector3(-2.7f,2.7f,1f);
		L = true;
	}
	
	public void Move0()
	{
		R = false;
		L = false;
		// While hurt, stopping leaves a knockback velocity intact.
		if (!hurt) mybody.velocity = new Vector2(0,mybody.velocity.y);
	}
	public void Jumpp()
	{
		if(ground && activee)
		{
			mybody.velocity = new Vector2(mybody.velocity.x,jumpHigh);
		}
		// Allows one extra jump while airborne; Update resets doubleJump on landing.
		if(!ground && !doubleJump && activee)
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
		mybody.velocity = new Vector2(speed/4,mybody.velocity.y);
		}
		else
		{
		mybody.velocity = new Vector2(-speed/4,mybody.velocity.y);
		}

		if(Giap.activeSelf)
		{
		Giap.GetComponent<Animator>().Play("attack");
		}
	}

	public void Skill1()
	{
		if(ground && !hurt && !sk3)
		{
		t1 = 0;
		myanim.SetTrigger("skk1");
		sk1 = true;
		StartCoroutine(SKK1());
		}
		// During sk3, Skill1 fires a bomb instead of the dash and needs no ground; t1 resets in
		// either branch.
		if(sk3)
		{
			t1 = 0;
			Giap.GetComponent<Animator>().Play("ban");
			StartCoroutine(BanBoom());
		}
	}
		IEnumerator BanBoom()
		{
		if(Giap.activeSelf)
		{
		Giap.GetComponent<Animator>().Play("ban");
		}
		yield return new WaitForSeconds(0.2f);
		// The bomb spawns 0.2 s after the call, at cekBo's position at that moment.
		Instantiate(bom,cekBo.transform.position,Quaternion.identity);
		}
	IEnumerator SKK1()
	{
		
		// After a 0.6 s wind-up the dash sets horizontal speed to three times speed in the facing
		// direction, e.g. speed 10 gives 30; Update's R/L handling replaces it on the next frame
		// if a direction is held.
		yield return new WaitForSeconds(0.6f);
		if(transform.localScale.x > 0)
		{
			mybody.velocity = new Vector2(speed*3,mybody.velocity.y);
		}
		else
		{
			mybody.velocity = new Vector2(-speed*3,mybody.velocity.y);
		}
	}

	public void Skill2()
	{
		if(ground && !hurt)
		{
			t2 = 0;
		if(!sk3)
		{
			sk2 = true;
		// Skill2 reuses the SKK1 dash; in sk3 mode it only sets sk23, which animates Giap.
		StartCoroutine(SKK1());
		}
		if(sk3)
		{
			sk23 = true;
		}
		}
	}
	public void Skill3()
	{
		if(ground && !sk1)
		{
			t3 = 0;
		  sk3 = true;
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "danh1")
		{
			if(!sk3)
			{
				GetComponent<AudioSource>().Play();
				hurt = true;
				hurt1 = true;
			}

			// Random.Range with ints excludes the max, so k is 1..8 and the heavy knockback (die
			// plus an upward launch of jumpHigh) has a one-in-eight chance; otherwise a flat push
			// of 5 away from the attacker. The push happens even during sk3, when jumpHigh is 0.
			int k = Random.Range(1,9);
			if(k == 1)
			{
				if(!sk3)
				{
					die = true;
				}
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(10f,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-10f,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(5,0);
				}
				else
				{
					mybody.velocity = new Vector2(-5,0);
				}
			}


		}
		if(col.tag == "cau1")
		{
			if(!sk3)
			{
				hurt = true;
				hurt2 = true;
			}

			int k = Random.Range(1,9);
			if(k == 1)
			{
				if(!sk3)
				{
					die = true;
				}
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(10f,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-10f,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(5,0);
				}
				else
				{
					mybody.velocity = new Vector2(-5,0);
				}
			}
		}
		// box1 hurts on entry and again on every trigger-stay callback, so standing in it keeps
		// hurt2 and die set.
		if(col.tag == "box1")
		{
			if(!sk3)
			{
				hurt = true;
				hurt2 = true;
				die = true;
			}
		}
		if(col.tag == "bay1")
		{
			// bay1 ignores sk3: it always hurts and launches away.
			hurt = true;
			hurt1 = true;
			die = true;

			
				if(transform.position.x > col.transform.position.x)
				{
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
			if(!sk3)
			{
				hurt = true;
				hurt2 = true;
				die = true;
			}
		}

	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "cau1" && !sk3)
		{
			hurt = true;
			hurt2 = true;

			int k = Random.Range(1,9);
			if(k == 1)
			{
				die = true;
				if(transform.position.x > col.transform.position.x)
					{
						mybody.velocity = new Vector2(10f,jumpHigh);
					}
					else
					{
						mybody.velocity = new Vector2(-10f,jumpHigh);
					}
			}
			else
			{
				if(transform.position.x > col.transform.position.x)
				{
					mybody.velocity = new Vector2(5,0);
				}
				else
				{
					mybody.velocity = new Vector2(-5,0);
				}
			}
		}
	}
	void OnCollisionStay2D(Collision2D col)
	{
		// dinh marks touching a wall while airborne, which blocks horizontal input in Update; a
		// stay callback from any other collider, or from the wall once grounded, clears it.
		if(col.gameObject.tag == "wall" && !ground)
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
		if(col.gameObject.tag == "wall")
		{
			dinh = false;
		}
	}
}

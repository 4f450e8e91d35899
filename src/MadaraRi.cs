/*
 * Controls a 2D player character whose public methods (move, jump, attack, three skills) set flags
 * and velocities that Update then applies frame by frame. Each frame, Update advances the skill
 * timers, pushes state into the Animator, applies horizontal movement and expires the attack,
 * skill and hurt states after their durations. Trigger and collision callbacks set hurt and die
 * flags and knockback velocities, but only while sk3 is inactive. While hurt1 or hurt2 is set,
 * Update drains Mau and calls HealthPla every frame until hu1 or hu2 has elapsed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MadaraRi : MonoBehaviour {
	private Rigidbody2D mybody;
	private Animator myanim;
	/// <summary>
	/// Direction flags set by MoveR/MoveL and both cleared by Move0; if both are set, L wins
	/// because Update writes its velocity last.
	/// </summary>
	private bool R, L;

	public bool activee;
	public float speed;
	public float jumpHigh;
	public bool ground;
	public bool doubleJump;
	public Transform cek;
	public LayerMask las;

	public bool att;
	public float attTimer,MaxAttTimer;
	public Transform cek1;
	public GameObject skil2, clone;
	public GameObject skil3;
	public bool sk1,sk3;
	public float demSkil1,demSkil3;
	/// <summary>
	/// Seconds since each skill last fired; they grow every frame and the matching skill method
	/// resets them to 0.
	/// </summary>
	public float t1,t2,t3;
	public float max1,max2,max3;
	public bool hurt, hurt1, hurt2;
	public float hu1, hu2;
	private float ht1, ht2;
	public bool die, chet;
	public float Mau;
	public float mauMax;
	public bool dinh;


	void Start () {
		Mau=mauMax;
		t1 = 0f;
		t2 = 0f;
		t3 =0f;
		mybody = GetComponent<Rigidbody2D> ();
		myanim = GetComponent<Animator> ();
		activee = true;

	}

	void Update () {
		t1 += Time.deltaTime;
		t2 += Time.deltaTime;
		t3 += Time.deltaTime;
		Animm ();
		// Reads the static HealthPla.Mau, not this object's Mau, and chet is never cleared in this
		// class once set.
		if (HealthPla.Mau <= 0) {
			chet = true;
		}
		ground = Physics2D.OverlapCircle (cek.transform.position, 0.1f, las);
		// Input velocity is skipped while hurt, dying or pressed against a wall in the air, so
		// knockback and wall contact are not overwritten.
		if (activee &&!hurt && !die && !dinh) {
		if (R)
			mybody.velocity = new Vector2 (speed, mybody.velocity.y);
						
		if (L) {
			mybody.velocity = new Vector2 (-speed, mybody.velocity.y);
		}
				}
		// Landing re-arms the single air jump allowed by Jumpp.
		if (ground)
			doubleJump = false;

		if (att) {
			attTimer += Time.deltaTime;
			if(attTimer>MaxAttTimer) {
				attTimer=0;
				att=false;
			}
		
		}

		if (sk1) {
			demSkil1 += Time.deltaTime;
			// Skill1 state lasts just over 3 seconds; the else branch keeps the counter at 0 so
			// each use starts fresh.
			if(demSkil1 > 3){
				demSkil1 = 0;
				sk1 = false;
			}
				
		
				}else{
			demSkil1 = 0;
		}
		// jumpHigh is overwritten every frame: 0 during sk3, so jumps and knock-ups get no lift,
		// and 12 otherwise, replacing any inspector value.
		if (sk3 == true) {
			jumpHigh = 0f;
			demSkil3 += Time.deltaTime;
			if(demSkil3 > 5){
				demSkil3 = 0;
				sk3 = false;
			}
			
			
		}else {
			jumpHigh = 12f;
			demSkil3 = 0;
		}


		// Drains Mau at 1 per second; with hu1 = 0.5 about 0.5 Mau is lost before hurt and die
		// clear, and hurt2 below drains twice as fast.
		if (hurt1) {
			Mau -= Time.deltaTime;
			HealthPla.TruMau ();
			ht1 += Time.deltaTime;
			if(ht1 > hu1){
				die = false;
				ht1 = 0;
				hurt = false;
				hurt1 = false;
			}
				}
		if (hurt2) {
			Mau -= (Time.deltaTime*2);
			HealthPla.TruNhiuMau();
			ht2 += Time.deltaTime;
			if(ht2 > hu2){
				die = false;
				ht2 = 0;
				hurt = false;
				hurt2 = false;
			}
		}
	}

	void Animm(){
		myanim.SetBool ("ground", ground);
		myanim.SetBool ("att", att);
		myanim.SetBool ("hurt", hurt);
		myanim.SetBool ("skil1", sk1);
		myanim.SetBool ("skil3", sk3);
		myanim.SetBool ("die", die);
		myanim.SetBool ("chet", chet);
		myanim.SetFloat ("speed", Mathf.Abs (mybody.velocity.x));

	}

	public  void MoveR(){
		// The sign of the x scale is the facing direction, which Attackk reads.
		transform.localScale = new Vector3 (2.2f, 2.2f, 1);
		R = true;
	}
	public void MoveL(){
		transform.localScale = new Vector3 (-2.2f, 2.2f, 1);
		L = true;
	}
	public void Move0(){
		R = false;
		L = false;
		// Stopping is skipped while hurt so a knockback keeps its horizontal speed.
		if (!hurt) mybody.velocity = new Vector2 (0, mybody.velocity.y);
	}
	public void Jumpp(){
		// On the ground this is a normal jump; in the air the second branch allows one extra jump
		// until doubleJump is reset on landing.
		if (ground && activee)
			mybody.velocity = new Vector2 (mybody.velocity.x, jumpHigh);
		if (!ground && !doubleJump && activee) {
			mybody.velocity= new Vector2 (mybody.velocity.x,jumpHigh);
			doubleJump = true;
				}
	}
	/// <summary>
	/// Lunges at a quarter of speed in the facing direction, e.g. speed 8 gives 2 units per second.
	/// </summary>
	public void Attackk(){
			att=true;
			if (transform.localScale.x > 0) {
				mybody.velocity = new Vector2 (speed / 4, mybody.velocity.y);
			}else{
				mybody.velocity= new Vector2(-speed/4,mybody.velocity.y);
			}
	}


	public void Skill1(){
		if (ground && !hurt &&!sk3) {
			t1=0;
			sk1=true;
				}
	}

	public void Skill2(){
		if (ground && !hurt) {
			t2 = 0;
						// Four clones are spawned at the ground-check point.
						Instantiate (clone, cek.transform.position, Quaternion.identity);
						Instantiate (clone, cek.transform.position, Quaternion.identity);
						Instantiate (clone, cek.transform.position, Quaternion.identity);
						Instantiate (clone, cek.transform.position, Quaternion.identity);
		
				}
	}

	public void Skill3(){
		if (!hurt && !die && !sk1 && ground) {
				t3 = 0;
				sk3=true;
				StartCoroutine(SKK3());
		}
	}


	/// <summary>
	/// Spawns nine skil3 objects at height 8, one every 0.5 s, sweeping x from 8 to -8 and back,
	/// about 4.5 s in total, inside the 5 s sk3 window.
	/// </summary>
	IEnumerator SKK3(){
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (8f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (4f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (0f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (-4f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
			 	Instantiate (skil3, new Vector3 (-8f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
			 	Instantiate (skil3, new Vector3 (-4f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (0f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (4f, 8f, skil3.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);	
				Instantiate (skil3, new Vector3 (8f, 8f, skil3.transform.position.z), Quaternion.identity);

	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag=="danh1"&&sk3==false){
			if(sk3==false){
				GetComponent<AudioSource>().Play();
				hurt=true;
				hurt1=true;
			}
			// The integer Random.Range excludes its upper bound, so k is 1..8 and the knock-up
			// with die happens with a 1 in 8 chance; otherwise a small push away from the
			// attacker.
			int k= Random.Range(1,9);
			if(k==1){
				if(sk3==false)
					die=true;
				if(transform.position.x > col.transform.position.x){
					mybody.velocity=new Vector2(10f,jumpHigh);
				}else{
					mybody.velocity=new Vector2(-10f,jumpHigh);
				}
			}else{
				if(transform.position.x > col.transform.position.x){
					mybody.velocity=new Vector2(5f,0);
				}else{
					mybody.velocity=new Vector2(-5f,0);
				}
			}
		}
		// Same as the danh1 hit but with the faster hurt2 drain and no sound.
		if(col.tag=="cau1" &&sk3==false){
			if(sk3==false){
				hurt=true;
				hurt2=true;
			}
			int k= Random.Range(1,9);
			if(k==1){
				if(sk3==false)
					die=true;
				if(transform.position.x > col.transform.position.x){
					mybody.velocity=new Vector2(10f,jumpHigh);
				}else{
					mybody.velocity=new Vector2(-10f,jumpHigh);
				}
			}else{
				if(transform.position.x > col.transform.position.x){
					mybody.velocity=new Vector2(5f,0);
				}else{
					mybody.velocity=new Vector2(-5f,0);
				}
			}
		}
		// Contact with box1 re-applies hurt2 and die every frame through OnTriggerStay2D too.
		if(col.tag=="box1" && sk3==false){
			hurt=true;
			hurt2=true;
			die=true;
		}
		if(col.tag=="bay1" && sk3==false){
			hurt=true;
			hurt1=true;
			die=true;
			if(transform.position.x > col.transform.position.x){
				mybody.velocity=new Vector2(10f,jumpHigh);
			}else{
				mybody.velocity=new Vector2(-10f,jumpHigh);
			}
		}
	}
	void OnTriggerStay2D(Collider2D col){
		if(col.tag=="box1" && sk3==false){
			hurt=true;
			hurt2=true;
			die=true;
		}
	}

	/// <summary>
	/// Physical-collision version of the cau1 hit, with the same 1 in 8 knock-up.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag=="cau1"&& sk3==false){
			hurt=true;
			hurt2=true;
			int k=Random.Range(1,9);
			if(k==1){
				die=true;
				if(transform.position.x > col.transform.position.x){
					mybody.velocity=new Vector2(10f,jumpHigh);
				}else{
					mybody.velocity=new Vector2(-10f,jumpHigh);
				}
			}else{
				if(transform.position.x > col.transform.position.x){
					mybody.velocity=new Vector2(5f,0);
				}else{
					mybody.velocity=new Vector2(-5f,0);
				}
			}
		}
	}
	void OnCollisionStay2D(Collision2D col){
		// Any other colliding object in contact clears dinh, not just leaving the wall.
		if (col.gameObject.tag == "wall" && !ground) {
			dinh = true;
		} else {
			dinh=false;
		}
	}
	void OnCollisionExit2D(Collision2D col){
		if (col.gameObject.tag == "wall") {
			dinh= false;
		}
	}
}

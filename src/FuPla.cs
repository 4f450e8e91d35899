/*
 * Drives an AI fighter aimed at the object tagged "ene", using the same logic as FuEne but with
 * HealthPla and trigger tags ending in "1". Update advances skill timers and holds the fighter
 * idle for three seconds. Movve then picks random moves and skills, and linecasts start a lunge
 * attack. The sk2 and sk3 timed states spawn prefabs and override speed and jumpHigh. Collision
 * callbacks raise hurt flags with knockback, and Update drains Mau and calls HealthPla for as long
 * as each hurt timer runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FuPla : MonoBehaviour {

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
	public GameObject skil1;
	public GameObject skil2;
	public GameObject bom;
	public bool sk2;
	public float demSkil2;
	public bool sk3;
	public float demSkil3;
	public GameObject Giap;
	public float demm;
	/// <summary>
	/// stat is the shared start of both linecasts; endd bounds the sight line and attt bounds the
	/// attack line.
	/// </summary>
	public Transform stat, endd,attt;
  	public bool sight,sightAtt;
  	public LayerMask mas;
  	/// <summary>
  	/// Each timer grows with frame time and is zeroed when its skill fires; Movve tries a skill
  	/// only when its timer is at or above the matching max.
  	/// </summary>
  	public float t1,t2,t3;
  	public float max1,max2,max3;

  	public bool hurt;
  	public bool hurt1, hurt2;
  	public float hu1;
  	public float hu2;
  	private float ht1;
  	private float ht2;
  	public bool die;
  	public bool chet;
  	public float Mau;
  	public float mauMax;

        // Use this for initialization
	void Start () 
	{
		Mau = mauMax;
		demm = 0;
		t1=0;
		t2=0;
		t3=0;
		plaa = GameObject.FindGameObjectWithTag ("ene");
		mybody = GetComponent <Rigidbody2D>();
		myanim = GetComponent <Animator>();
		
	}

	// Update is called once per frame
	void Update () 
	{
		// Movve needs demm > 3, and demm stops growing near 3, which gives a three-second idle
		// start.
		if (demm < 3)
		{
			demm += Time.deltaTime;
		}
		t1+=Time.deltaTime;
		t2+=Time.deltaTime;
		t3+=Time.deltaTime;
		Animm ();
		// chet is only ever set true here, so reaching zero HealthPla.Mau permanently stops Movve
		// and Attackk.
		if(HealthPla.Mau <=0){
			chet =true;
		}
		 if(hurt==false && demm > 3 && chet ==false && sk2 == false){
    	Movve();
    	}
		// Updated after Movve, so Movve and Jumpp see last frame's grounding.
		ground= Physics2D.OverlapCircle(cek.transform.position,0.1f,las);
		// Starting a coroutine every frame makes each flip land 0.5 s after the check, so facing
		// trails the target. The sign of x scale drives the direction of Movve and Attackk.
		if(this.transform.position.x > plaa.transform.position.x )
		 	StartCoroutine(TurnLeft());
		else
			StartCoroutine(TurnRight());

		if(ground){
			doubleJump = false;
		}
		
		// While hurt, sightAtt keeps its last value, but no attack runs while hurt or dead.
		if(hurt==false){
		Debug.DrawLine(stat.transform.position,endd.transform.position,Color.green);
    	sight = Physics2D.Linecast(stat.transform.position,endd.transform.position,mas);

    	Debug.DrawLine(stat.transform.position,attt.transform.position,Color.red);
       	sightAtt = Physics2D.Linecast(stat.transform.position,attt.transform.position,mas);
    	}
   		
    	// att holds only while the attack linecast hits mas; it pauses Movve and drives the "att"
    	// Animator bool.
    	if(sightAtt == true && hurt == false && chet == false){
    	Attackk();
    	
    	}
    	else{
    		att = false;
    	}
    	// sk2 spawns one skil1 per frame one unit above at z -1 for just over a second, and Movve
    	// is held off meanwhile.
    	if(sk2 == true){
    		Instantiate(skil1,new Vector3(this.transform.position.x, this.transform.position.y + 1, -1), Quaternion.identity);
    		demSkil2 +=  Time.deltaTime;
    		if(demSkil2 >1){
    			demSkil2 = 0;
    			sk2 = false;
    		}
    	}
    	else{
    		demSkil2 = 0;
    	}
    	if(sk3 == true){

    		// Values run 1 to 9, so roughly one frame in nine drops a skil1 three units up while
    		// sk2 is off.
    		int ran = Random.Range(1,10);
    		if(ran==3 && sk2 ==false ){
    			Instantiate(skil1,new Vector3(this.transform.position.x, this.transform.position.y + 3, skil1.transform.position.z), Quaternion.identity);
    		}
    			// Rewritten every frame: speed 1 and jumpHigh 0 for the roughly 7 seconds of sk3,
    			// otherwise 10 and 12.
    			speed = 1;
    			jumpHigh = 0;
    		demSkil3 +=  Time.deltaTime;
    		if(demSkil3 > 7){
    			demSkil3 = 0;
    			sk3 = false;
    		}
    	}
    	else{
    		jumpHigh = 12;
    		speed = 10;
    		demSkil3 = 0;
    	}
    	// Drains Mau by frame time until ht1 exceeds hu1, for example about 0.5 for hu1 = 0.5. A
    	// repeat hit during hurt1 does not restart ht1.
    	if(hurt1 == true){
    			    			Mau -= Time.deltaTime;
    			    HealthPla.TruMau();
    		ht1 += Time.deltaTime;
    		if(ht1>hu1){
    		this.die=false;
    			ht1 = 0;
    			hurt = false;
    			hurt1 = false;
    		}
    	}
    	if(hurt2 == true){
    		// Drains at double rate, so hu2 = 0.5 removes about 1.
    		Mau -= Time.deltaTime*2;
    		HealthPla.TruNhiuMau();
    		ht2 += Time.deltaTime;
    		if(ht2>hu2){
    		this.die=false;
    			ht2 = 0;
    			hurt = false;
    			hurt2 = false;
    		}
    	}

	}

	IEnumerator TurnLeft()
	{
		yield return new WaitForSeconds(0.5f);
		this.transform.localScale = new Vector3(-2.6f, 2.6f, 1);
	}
	IEnumerator TurnRight()
	{
		yield return new WaitForSeconds(0.5f);
		this.transform.localScale = new Vector3(2.6f, 2.6f, 1);
	}
	/// <summary>
	/// Called at the start of Update, so the Animator reflects the previous frame's state.
	/// </summary>
	void Animm()
	{
		myanim.SetBool ("ground", ground);
		myanim.SetBool ("att", att);
		myanim.SetBool ("skil3", sk3);
		myanim.SetBool ("hurt", hurt);
		myanim.SetBool ("die", die);
		myanim.SetBool ("chet", chet);
		myanim.SetFloat ("speed", Mathf.Abs (mybody.velocity.x));

	}
	void Movve()
	{
	
		// Rolls 1 to 99. Values 1–10 walk forward, 11–14 halt on ground, 80 jumps, 21–29 try
		// Skill1, 31–49 try Skill2 and 70 tries Skill3, the skills only once their timers reach
		// their max. Other rolls change nothing.
		int ran = Random.Range(1,100);
		if(hurt ==false && att == false){
			if(ran >=1 && ran <= 10){
    			if(this.transform.localScale.x >0)
    	    		mybody.velocity = new Vector2 (speed, mybody.velocity.y);
    	    	else
    	    		mybody.velocity = new Vector2 (-speed, mybody.velocity.y);
    	   	}

    		if(ran > 10 && ran < 15 && ground)
    	    			mybody.velocity = new Vector2 (0, mybody.velocity.y);
		    		

    		if(ran == 80 )
    	    	Jumpp();
    	   if(ran > 20 && ran < 30 && t1 >= max1){
    	   			mybody.velocity = new Vector2 (0, mybody.velocity.y);
    	   		Skill1();
    	}
    	if(ran >30 && ran < 50 && t2 >= max2){
    	   Skill2();
    	}

    	if(ran ==70 && t3 >= max3){
    	   			mybody.velocity = new Vector2 (0, mybody.velocity.y);
    	   Skill3();
    	}
		}


	}

	/// <summary>
	/// On the ground both branches apply the same upward velocity and set doubleJump. In the air
	/// only one extra jump is allowed until landing resets it. Neither branch runs during sk3.
	/// </summary>
	public void Jumpp()
	{
		if (ground == true && sk3 == false) 
		{
			mybody.velocity = new Vector2 (mybody.velocity.x, jumpHigh);
		}
		if (doubleJump ==false  && sk3 == false) 
		{
			mybody.velocity = new Vector2 (mybody.velocity.x, jumpHigh);
			doubleJump = true;
		}
	}

	/// <summary>
	/// Lunge speed is speed/4 toward the facing side, for example 2.5 with speed 10.
	/// </summary>
	public void Attackk()
	{
		att = true;
		if(this.transform.localScale.x >0)
	    	mybody.velocity = new Vector2 (speed/4, mybody.velocity.y);
	    else
	    	mybody.velocity = new Vector2 (-speed/4, mybody.velocity.y);

	}

	/// <summary>
	/// Without sk3 it needs ground and no hurt, then fires skil1 from cekBan after 0.2 s. With sk3
	/// it drops bom from cekBo after 0.2 s, ignoring ground and hurt.
	/// </summary>
	public void Skill1()
	{
		if(ground ==true && hurt ==false && sk3 == false)
		{
			t1 = 0;
		myanim.SetTrigger("skil1");
		StartCoroutine(SKK1());
		}
		if(sk3 == true){
		t1 = 0;
		StartCoroutine(BanBoom());
		}

	}
	IEnumerator SKK1()
	{
		yield return new WaitForSeconds(0.2f);
	Instantiate(skil1,cekBan.transform.position, Quaternion.identity);
		
	}

	IEnumerator BanBoom()
	{
		yield return new WaitForSeconds(0.2f);
	Instantiate(bom,cekBo.transform.position, Quaternion.identity);
		
	}
	/// <summary>
	/// Needs ground and no hurt and zeroes t2. It fires skil2 outside sk3 and otherwise begins the
	/// sk2 burst.
	/// </summary>
	public void Skill2()
	{
		if(ground ==true && hurt ==false )
		{
			t2 = 0;
			if(sk3 == false){
		myanim.SetTrigger("skil2");
		StartCoroutine(SKK2());
			}
			else{
				sk2 = true;
			}
		}
	}

		IEnumerator SKK2()
	{
		yield return new WaitForSeconds(0.2f);
	Instantiate(skil2,cekBan.transform.position, Quaternion.identity);
		
	}

	/// <summary>
	/// Blocked while sk2 runs or off the ground; sk3 lasts about 7 seconds in Update.
	/// </summary>
	public void Skill3()
	{
		if(ground ==true && sk2 == false){
		t3 = 0;
		sk3 = true;
	}
	}
void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "danh1"){
			if(sk3 == false){
			GetComponent<AudioSource>().Play();
			hurt = true;
			hurt1 = true;
			}
			// Knockback runs even during sk3, when only the hurt flags and sound are skipped. A
			// roll of 1 out of 1 to 8 launches the fighter at 10 horizontally with jumpHigh
			// upward; other rolls shove it 5 sideways with no lift.
			int ran = Random.Range(1,9);
		if(ran ==1){
		if(sk3 == false)
			die = true;
            if(transform.position.x > col.transform.position.x) 
            mybody.velocity = new Vector2(10, jumpHigh);
            else
            mybody.velocity = new Vector2(-10, jumpHigh);
            }
            else{
            	 if(transform.position.x > col.transform.position.x) 
            mybody.velocity = new Vector2(5,0);
            else
            	    mybody.velocity = new Vector2(-5, 0);
            }
		
		}
		if(col.tag == "cau1"){
			if(sk3 == false){
			hurt = true;
			hurt2 = true;
			}
			int ran = Random.Range(1,9);
		if(ran ==1){
		if(sk3 == false)
			die = true;
            if(transform.position.x > col.transform.position.x) 
            mybody.velocity = new Vector2(10, jumpHigh);
            else
            mybody.velocity = new Vector2(-10, jumpHigh);
            }
            else{
            	 if(transform.position.x > col.transform.position.x) 
            mybody.velocity = new Vector2(5,0);
            else
            	    mybody.velocity = new Vector2(-5, 0);
            }
		
		}
	// "box1" hurts on entry and on every overlapping frame below without knockback, unless sk3 is
	// active.
	if(col.tag == "box1"){
		if(sk3 == false ){
			hurt = true;
			hurt2 = true;
			die = true;
		}
	}
	// "bay1" applies regardless of sk3: it sets hurt1 and die and always launches the fighter.
	if(col.tag == "bay1"){
			hurt = true;
			hurt1 = true;
			die = true;
			 if(transform.position.x > col.transform.position.x) 
            mybody.velocity = new Vector2(10, jumpHigh);
            else
            mybody.velocity = new Vector2(-10, jumpHigh);
            }
		


		
	}
	void OnTriggerStay2D(Collider2D col)
	{
	if(col.tag == "box1"){
		if(sk3 == false ){
			hurt = true;
			hurt2 = true;
			die = true;
		}
	}	
	}

	 /// <summary>
	 /// Handles solid collisions with "cau1" only, and sk3 cancels them entirely.
	 /// </summary>
	 void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "cau1" && sk3 == false)
        {
        	hurt = true;
			hurt2 = true;
		int ran = Random.Range(1,9);
		if(ran == 1){
		die = true;
            if(transform.position.x > col.transform.position.x )
            mybody.velocity = new Vector2(10, jumpHigh);
            else
            mybody.velocity = new Vector2(-10, jumpHigh);
        }
        else{
        	if(transform.position.x > col.transform.position.x )
            mybody.velocity = new Vector2(5,0);
            else
            mybody.velocity = new Vector2(-5, 0);
        }

        }
    }
}

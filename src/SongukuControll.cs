using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Links the on-screen buttons to the first Songuku found at Start, so it must already be in the
/// scene.
/// b1 to b3 show only while each t has reached its max.
/// </summary>
public class SongukuControll : MonoBehaviour {

	public Songuku player;
	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject Chan;
	void Start () {
		player = FindObjectOfType<Songuku>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
		{
			Chan.SetActive (false);
		}
		else
		{
			Chan.SetActive (true);
		}
		if(player.t1>= player.max1){
        	b1.SetActive(true);
		}
		else{
			b1.SetActive(false);
		}
		if(player.t2>= player.max2){
        	b2.SetActive(true);
		}
		else{
			b2.SetActive(false);
		}
		if(player.t3>= player.max3){
        	b3.SetActive(true);
		}
		else{
			b3.SetActive(false);
		}
	}
	public void cLeft ()
	{
		player.MoveL();
	}
	public void cRight ()
	{
		player.MoveR();
	}
	public void cThoi()
	{
		player.Move0();
	}
	public void dJumpp()
	{
		player.Jumpp();
	}
	public void eAttackkkk ()
	{
		player.Attackk();
	}
	public void fSkill1()
	{
		player.Skill1();
	}
	public void gSkill2()
	{
		player.Skill2();
	}
	public void hSkill3()
	{
		player.Skill3();
	}
}

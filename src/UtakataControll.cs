/*
 * Connects UI buttons to the Utaka object found at start and keeps the UI in step with it. Each
 * frame, Chan is shown only while Time.timeScale is nonzero, and b1 to b3 are shown once the
 * matching skill timer reaches its maximum. The button methods forward to Utaka with no checks of
 * their own.
 */
using UnityEngine;
using UnityEngine.UI;
public class UtakataControll : MonoBehaviour
{
    public Utaka player;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject Chan;
    void Start()
    {
        // A Utaka must exist in the scene at start, because Update reads player every frame.
        player = FindObjectOfType<Utaka>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }
        // Example: with max1 = 3, b1 appears on the first frame t1 reaches 3 and hides again when
        // the skill resets t1.
        if (player.t1 >= player.max1)
        {
            b1.SetActive(true);
        }
        else
        {
            b1.SetActive(false);
        }
        if (player.t2 >= player.max2)
        {
            b2.SetActive(true);
        }
        else
        {
            b2.SetActive(false);
        }
        if (player.t3 >= player.max3)
        {
            b3.SetActive(true);
        }
        else
        {
            b3.SetActive(false);
        }
    }
    public void cLeft()
    {
        player.MoveL();
    }
    public void cRight()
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
    public void eAttackkkk()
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

/*
 * Links on-screen buttons to the scene's Kaguy: each public method forwards one press to the
 * matching Kaguy method. Update shows skill buttons b1..b3 only once the player's t1..t3 reach
 * max1..max3, e.g. t1 = 3.2 with max1 = 5 keeps b1 hidden, and hides Chan while Time.timeScale is
 * zero.
 */
using UnityEngine;

public class KaguyControl : MonoBehaviour
{
    public Kaguy player;

    public GameObject b1, b2, b3;
    public GameObject Chan;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector-assigned player with the first Kaguy found, so the scene needs an
        // active Kaguy before any button is pressed.
        player = GameObject.FindObjectOfType<Kaguy>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0f)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }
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

using UnityEngine;

/// <summary>
/// Health shared by the player's side. Placed in the fight scene, it fills Mau from mauMax when the
/// scene starts, since the static value would otherwise carry over from the last fight.
/// </summary>
public class HealthPla : MonoBehaviour
{
    public static float Mau;
    public float mauMax;

    void Start()
    {
        Mau = mauMax;
    }

    /// <summary>
    /// Called every frame of a light hit: one unit a second, stopping at 0.
    /// </summary>
    public static void TruMau()
    {
        Mau = Mathf.Max(Mau - Time.deltaTime, 0);
    }

    /// <summary>
    /// Called every frame of a heavy hit: two units a second, stopping at 0.
    /// </summary>
    public static void TruNhiuMau()
    {
        Mau = Mathf.Max(Mau - Time.deltaTime * 2, 0);
    }
}

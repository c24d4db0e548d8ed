/*
 * Static gameplay tuning values. The properties recompute rates from stored settings and fixed
 * constants each time they are read.
 */
using UnityEngine;

public class ResourcesManager : SingletonBehaviour<ResourcesManager>
{
    public static string M_OutOfHP_D__tittle = "Your Car is Smashed!";
    public static float M_OutOfHP_D__time_counter = 10f;
    public static string M_CarIsSmashed_D__tittle = "Your Car is Smashed!";
    public static float M_CarIsSmashed_D__time_counter = 10f;

    public static float DifficultyProperty = 0.33f;
    public static float DamageChestDistribution
    {
        get
        {
            // Mathf.Lerp clamps its factor to 0..1, so a frequency above about 3.03 gives 1. A
            // frequency of 1 gives 0.001 + 0.999 * 0.33 ≈ 0.331.
            return Mathf.Lerp(0.001f, 1f, 0.33f * SkullboxFrequencyProperty);
        }
    }
    public static float DamageChestDMG
    {
        get
        {
            return SkullboxDMGProperty;
        }
    }
    public static float SkullboxDMGProperty;
    public static float SkullboxFrequencyProperty;

    public static float HealthPackDistributionProperty = 0.3f;
    public static float HealthPacksDistribution
    {
        get
        {
            // With the default 0.3 this yields 0.3 * 0.0027 / 0.1 = 0.0081 when health is above 1,
            // and twice that (0.0162) otherwise.
            if(GameSettings.health > 1)
                return 1f * HealthPackDistributionProperty * Mathf.Lerp(0.002f,0.003f,0.7f)/0.1f;
            else
                return 1f * HealthPackDistributionProperty * Mathf.Lerp(0.004f, 0.006f, 0.7f) / 0.1f;
        }
    }
    public static float FuelProperty = 5f;
    public static float PlaneHardness
    {
        get
        {
            return Mathf.Lerp(0.55f, 0.9f, 0.33f);
        }
    }

    public static float TruckRearDMG = 1f;
    public static float TruckSideDMG = 1f;
    public static float FuelBurning
    {
        get
        {
            // The clamp keeps the divisor positive. The default FuelProperty of 5 gives 30 / 5 =
            // 6.
            return 30f / Mathf.Clamp(FuelProperty, 0.1f, 1000f);
        }
    }
}

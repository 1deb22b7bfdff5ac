/*
 * Holds the PlayerPrefs key strings shared across the game, so readers and writers use the same
 * names. The balance key is used by VELDEVIA_PlayerManager, the asteroid value key by
 * VELDEVIA_Projectile, and the four upgrade level keys by VELDEVIA_LauncherControl.SetStats.
 */
using UnityEngine;

public class VELDEVIA_PrefsKeyManager
{
	/// <summary>
	/// These are static fields rather than constants, so an assignment anywhere changes the key for
	/// every reader.
	/// </summary>
	public static string FirstBoot = "first_boot";
	public static string TutorialKey = "tutorial_display";
	public static string BalanceKey = "player_balance";
	
	public static string EveryplayKey = "everyplay";
	
	public static string AsteroidValue = "asteroid_value";
	
	public static string DroneLaserKey = "drone_laser_upgrades";
	
	/// <summary>
	/// Each upgrade has a level key followed by upgrading, start and end keys built on the same
	/// prefix.
	/// </summary>
	public static string DroneLaser_EnergyKey = "drone_laser_energy";
	public static string DroneLaser_Energy_Upgrading_Key = "drone_laser_energy_upgrading";
	public static string DroneLaser_Energy_StartTime_Key = "drone_laser_energy_start";
	public static string DroneLaser_Energy_EndTime_Key = "drone_laser_energy_end";
	
	public static string DroneLaser_CoolDownKey = "drone_laser_cooldown";
	public static string DroneLaser_CoolDown_Upgrading_Key = "drone_laser_cooldown_upgrading";
	public static string DroneLaser_CoolDown_StartTime_Key = "drone_laser_cooldown_start";
	public static string DroneLaser_CoolDown_EndTime_Key = "drone_laser_cooldown_end";
	
	public static string GooberEvoKey = "goober_evo_upgrades";
	public static string Goober_BounceKey = "goober_bounce";
	public static string Goober_Bounce_Upgrading_Key = "goober_bounce_upgrading";
	public static string Goober_Bounce_StartTime_Key = "goober_bounce_start";
	public static string Goober_Bounce_EndTime_Key = "goober_bounce_end";
	
	public static string Goober_FrictionKey = "goober_friction";
	public static string Goober_Friction_Upgrading_Key = "goober_friction_upgrading";
	public static string Goober_Friction_StartTime_Key = "goober_friction_start";
	public static string Goober_Friction_EndTime_Key = "goober_friction_end";
}

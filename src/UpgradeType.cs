using UnityEngine;

/// <summary>
/// The four upgrades of the lab. Each one keeps its level and timer under its own key prefix.
/// </summary>
public enum UpgradeType {
	DroneLaser_Energy,
	DroneLaser_CoolDown,
	SpaceGoober_Bounce,
	SpaceGoober_Friction
}

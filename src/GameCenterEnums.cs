using UnityEngine;

/// <summary>
/// The integer values are set explicitly, so reordering members does not change what each one
/// converts to.
/// </summary>
public enum GCCollectionType{
	GLOBAL			= 1,
	FRIENDS			= 0
}


public enum GameCenterDataSendType {
	RELIABLE		= 0,
	UNRELIABLE		= 1
}


public enum GCBoardTimeSpan {
	ALL_TIME		= 2,
	WEEK			= 1,
	TODAY			= 0
}

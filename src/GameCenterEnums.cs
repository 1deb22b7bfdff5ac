/*
 * Game Center option enums for leaderboard scope, data-send reliability and score time span.
 */
using UnityEngine;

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

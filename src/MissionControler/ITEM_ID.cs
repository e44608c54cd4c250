namespace MissionControler {
	/// <summary>
	/// The guns. (int)id + 1 is the gun id, and gun id N is PlayerData.GunsList[N-1]: Ak74 is gun 2, the
	/// gun a new player has equipped (PlayerData.PlayerEquippedGunID) and mission 1 recommends;
	/// ScorpionVz61 is gun 9, the gun the tutorial buys (TutorialHelperScript) and mission 2 recommends.
	/// The others follow in the order the missions first recommend them. Gun 1 is recommended by no
	/// mission and has no name here.
	/// </summary>
	public enum ITEM_ID {
		Ak74 = 1,
		SMGV6,
		SHOT_GUN_ADVANCE,
		Colt_M4,
		Rail_Gun,
		Shotgun_SciFi,
		SciFi_Rifle,
		ScorpionVz61,
		M_240_LMG
	}
}

namespace MissionControler {
	/// <summary>
	/// Compared with UserPrefs.currentEnvironmentNo, which counts from 0 in the order of
	/// UserPrefs.environments ("Dust Day" first).
	/// </summary>
	public enum ENVIRONMNET_ID { DUST_DAY }
}

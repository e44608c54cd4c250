/*
 * Enemy fire-rate levels: SLOW is 0, MEDIUM 1, FAST 2.
 */
namespace MissionControler {
	public enum EnemyFireRateLevel { SLOW, MEDIUM, FAST }
}

/*
 * An enum with no members; its only value is default 0.
 */
namespace MissionControler {
	public enum EnemyStartingStance { }
}

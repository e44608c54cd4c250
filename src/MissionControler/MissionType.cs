/*
 * Two kinds: SURVIVAL is 0 and the default, ASSUALT is 1.
 */
namespace MissionControler {
	public enum MissionType { SURVIVAL, ASSUALT }
}

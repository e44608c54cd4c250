/*
 * A single value, MAP, numbered 0 and the default.
 */
namespace MissionControler {
	public enum PlayerPosition { MAP }
}

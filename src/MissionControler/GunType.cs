/*
 * No members; its default is 0, other values need a cast.
 */
namespace MissionControler {
	public enum GunType { }
}

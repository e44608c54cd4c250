/// <summary>
/// The enemy enums. States starts with IDLE, the state of an enemy nobody has set one for; Type is in
/// the order of EnemyController's materials (black, green, red).
/// </summary>
public static class EnemyEnums
{
	public enum Name { BOSS, Enemy_Bazooka }
	public enum States { IDLE, WALK, RUN, ATTACK, BULLETHIT, GROWL, DEAD, CRAWL, LEGSHOT, ESCAPE, WANDER }
	public enum Type { BLACK, AK_47_GREEN, AK_47_RED, SNIPER_GREEN, SNIPER_RED }
	public enum Damage { LOW }
	public enum HealthType { LOW }
	public enum HitIndicatorType { LEFT_SCRATCH, RIGHT_SCRATCH, DOUBLE_SCRATCH }
	public enum AlertRange { }
	public enum AttackType { }
	public enum BulletAlertRange { }
}

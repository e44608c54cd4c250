using UnityEngine;

namespace CharacterAnimationController
{
	/// <summary>
	/// Plays a character's animations; each call takes the animator speed to play at.
	/// </summary>
	public interface ICharacterAnimationController
	{
		void initialize(Animator animator, float speed);
		void setRandomNumber(int number);
		void setHitFalse(float speed);
		void doRun(float speed);
		void doWalk(float speed);
		void doAttack(float speed);
		void doGrowl(float speed);
		void doDead(float speed);
		void doCrawl(float speed);
		void doLegShot(float speed);
		void doHit(float speed, int variant);
		void doIdle(float speed, int variant);
	}
}

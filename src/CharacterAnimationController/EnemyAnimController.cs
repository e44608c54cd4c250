using UnityEngine;

namespace CharacterAnimationController
{
	/// <summary>
	/// Plays enemy animations through the Animator's bools: each state sets its bool and clears the
	/// other state bools. A hit is laid over the state until setHitFalse. The Animator has bools only,
	/// so a variant number picks nothing and is only kept.
	/// </summary>
	public class EnemyAnimController : ICharacterAnimationController
	{
		static readonly string[] stateBools = { "isIdle", "isWalk", "isRun", "isFire", "isDead", "isCrouch" };
		Animator animator;
		int randomNumber;

		public void initialize(Animator animator, float speed)
		{
			this.animator = animator;
			animator.speed = speed;
		}

		public void setRandomNumber(int number)
		{
			randomNumber = number;
		}

		public void setHitFalse(float speed)
		{
			animator.speed = speed;
			animator.SetBool("isHit", false);
		}

		public void doHit(float speed, int variant)
		{
			animator.speed = speed;
			animator.SetBool("isHit", true);
		}

		public void doRun(float speed) { play("isRun", speed); }
		public void doWalk(float speed) { play("isWalk", speed); }
		public void doAttack(float speed) { play("isFire", speed); }
		// A growl is played standing, as an idle.
		public void doGrowl(float speed) { play("isIdle", speed); }
		public void doIdle(float speed, int variant) { play("isIdle", speed); }
		public void doDead(float speed) { play("isDead", speed); }
		// A crawling or leg-shot enemy is down on the ground.
		public void doCrawl(float speed) { play("isCrouch", speed); }
		public void doLegShot(float speed) { play("isCrouch", speed); }

		void play(string state, float speed)
		{
			animator.speed = speed;
			for (int i = 0; i < stateBools.Length; i++)
			{
				animator.SetBool(stateBools[i], stateBools[i] == state);
			}
		}
	}
}

/*
 * Drives one enemy soldier by feeding values into a BehaviorDesigner behavior tree and carrying
 * out the actions that the tree and other components call back. Awake reads its components and
 * pushes speeds and wait times into tree variables. Start adds the player target, the wave points
 * and the mode flags. FixedUpdate enables, disables or pauses the tree according to the game-over,
 * story-mode and revive flags. Firing goes through SimpleTurret, animation through an
 * ICharacterAnimationController, and death hands over to the ragdoll and RagdollDisappearnce. The
 * sound cooldowns and the avoidance priority counter are static, so every enemy shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using BehaviorDesigner.Runtime;
using Prime31;
using Opsive.ThirdPersonController.Wrappers;
using CharacterAnimationController;

public class EnemyController : MonoBehaviour {

		public EnemyEnums.Name ENEMY_NAME;
		public EnemyEnums.Type ENEMY_TYPE;

        public static float DISTANCE_BASE_GUN_DAMAGE;

        [HideInInspector]
        public bool isRegisterdInRadar;

		[HideInInspector]
		public Animator enemyAnimator;
        [HideInInspector]
        public ICharacterAnimationController AnimController;

		public Material[] materials;
        public Material[] fadeMaterials;
        public SkinnedMeshRenderer MESH;
        public SkinnedMeshRenderer ragdollMesh;
        public GameObject ragdoll;
        public GameObject[] Meshes;


		[HideInInspector]
		public GameObject Bones;
        [HideInInspector]
        public Rigidbody[] boneTags;

        [HideInInspector]
        bool isExplosionHit = false;
        [HideInInspector]
        public EnemyEnums.States State;
        [HideInInspector]
        public EnemyState CurrentState = null;

        public GameObject GrenadeAlert;
		[HideInInspector]
		public EnemyEnums.Damage DamageType;
		[HideInInspector]
		public float damage;
		[HideInInspector]
		public EnemyEnums.HealthType healthType;
		[HideInInspector]
		public bool isDead;
		[HideInInspector]
		public float quaterlyHealth;
		[HideInInspector]
		public EnemyHealth health;
		[HideInInspector]
		public float quaterlyHealthFactor;

		Ray ray;
		RaycastHit hit;

		[HideInInspector]
		public bool isBoss;
		[HideInInspector]
		public bool isLeg;
		[HideInInspector]
		public bool isCrawling;
		//Enemy Animation
		[HideInInspector]
		public int randomNumber;
		/// <summary>
		/// Delay in seconds between starting a BULLETHIT animation and the setHit call that clears
		/// it.
		/// </summary>
		[HideInInspector]
		public float invokeTime;

        [HideInInspector]
        public bool hasRoared;
		
		[HideInInspector]
		public Vector3 TargetPosition;

		[HideInInspector]
		public bool isMoveBack = false;
		[HideInInspector]
		public bool isStepBackHit = false;

		[HideInInspector]
		public float runningSpeed;
		[HideInInspector]
		public float walkingSpeed;
		[HideInInspector]
		public NavMeshAgent Agent;
		[HideInInspector]
		public Transform Destination;
		[HideInInspector]
		public GameObject enemyRaycastPoint;
		[HideInInspector]
		public float LastTimeDestinationCheck;

		[HideInInspector]
		public EnemyWave enemyWave;
        [HideInInspector]
        public ModeController modeController;

        public GameObject LaserLight;
        private bool attackDisabled;

        public EnemyEnums.AttackType attackType;

        public float waitTimeafterAttack = 0;
        public float attackWaitTime = 0;
        public float crouchWaitTime = 0;
        public bool isAlert;

        public Transform grenadeThrowPos;

        [HideInInspector]
        public bool isVisible;
        [HideInInspector]
        bool isHeadShot = false;

        [HideInInspector]
        public bool isActive;
        [HideInInspector]
        public bool hasRevived;
        /// <summary>
        /// True for three seconds after a revive. Attack, throwGrenade and showGrenadeIndicator
        /// return early while it is set.
        /// </summary>
        [HideInInspector]
        public bool isDisableIncaseOfRevive;
        [HideInInspector]
        float lastTimeEscapeCheck;

        void Awake() {
			
			isDead = false;
            // The animation wrapper is created here and bound to this object's Animator, using the
            // base animationSpeed.
            AnimController =new EnemyAnimController();
			enemyAnimator = this.gameObject.GetComponent<Animator>();
            AnimController.initialize(enemyAnimator, animationSpeed);
            Agent = this.gameObject.GetComponent<NavMeshAgent>();
            // The ModeController found here supplies the player hit box in setBehaviorVariables
            // and the player transform in calculateAngleBtwPoints.
            modeController = FindObjectOfType(typeof(ModeController)) as ModeController;
            randomNumber = 1;

            // The agent stops once it is within attack distance of its destination (7 units by
            // default). The value is read only here, so later changes to EnemyAttackDistance do
            // not reach the agent.
            Agent.stoppingDistance = EnemyAttackDistance;

            // Each enemy takes the current counter value and then raises it by one: the first
            // enemy to wake gets 10, the next 11, and so on. In Unity a lower avoidance priority
            // counts as more important.
            Agent.avoidancePriority = Prirority;
            Prirority++;
            // The tree may already be assigned in the inspector; otherwise it is looked up here.
            // It must exist, because every following step writes to it.
            if (this.behaviourTree == null)
            {
                behaviourTree = transform.GetComponent<BehaviorTree>();
            }
            // isAttack starts from startFire; AlertAttack later sets it to true.
            behaviourTree.SetVariableValue("isAttack", startFire);

            behaviourTree.SetVariableValue("WalkSpeed", this.walkSpeed);
            behaviourTree.SetVariableValue("RunningSpeed", this.runSpeed);
            behaviourTree.SetVariableValue("AngularSpeed", this.runAngularSpeed);

            behaviourTree.SetVariableValue("AttackWaitTime", attackWaitTime);
            behaviourTree.SetVariableValue("CrouchWaitTime", crouchWaitTime);

            behaviourTree.SetVariableValue("waitTimeAfterAttack", waitTimeafterAttack);
            // The mute flag is read only once, here; the Play*Sound methods check
            // UserPrefs.isSoundEnabled again each time they play.
            if (!UserPrefs.isSoundEnabled)
            {
                soundSource.mute = true;
            }
            else
            {
                soundSource.mute = false;
            }

        }
        /// <summary>
        /// Static, so all enemies share one counter; see its use in Awake.
        /// </summary>
        public static int Prirority = 10;

        void Start()
        {
            // PlayerTarget is written first, using the ModeController found in Awake.
            setBehaviorVariables();
            // setEnemy runs now and again one second later. The direct call comes before isSniper
            // is set to false further down, so sniper types only keep isSniper true after the
            // delayed call.
            Invoke("setEnemy", 1f);
            setEnemy();
            // The list was filled by EnemyWavePoint objects in their Awake. For objects present at
            // scene load, Unity runs every Awake before any Start.
            behaviourTree.SetVariableValue("WavePoint", destinationPosList);

            behaviourTree.SetVariableValue("isRun", this.isRun);
            behaviourTree.SetVariableValue("isIdle", this.isIdle);
            behaviourTree.SetVariableValue("isCrouch", this.isCrouch);
            behaviourTree.SetVariableValue("isPatrol", this.isPatrol);
            behaviourTree.SetVariableValue("isSniper", false);
            behaviourTree.SetVariableValue("isThrowGrenade", this.isThrowGrenade);
            behaviourTree.SetVariableValue("GrenadeThrowTime", this.grenadeThrowTime);
            // Freezing every axis keeps physics from moving or rotating the body.
            transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

       }

        void FixedUpdate()
        {
            // While the revive flag is set, every fixed step re-enables the tree and the animator.
            if (MissionEndMenuManager.isRevivePlayer)
            {
                behaviourTree.EnableBehavior();
                behaviourTree.Start();
                enemyAnimator.enabled = true;
                // Only the first revive of an active, non-boss enemy opens the three-second attack
                // pause. Setting hasRevived stops later steps from restarting it.
                if (!hasRevived)
                {
                    if (isActive)
                    {
                        if (!isBoss)
                        {
                            hasRevived = true;
                            isDisableIncaseOfRevive = true;
                            Invoke("ResetReviveCase", 3f);
                        }
                    }
                }
            }
            // This check comes after the revive block, so when both flags are set in the same step
            // the enemy still ends up frozen.
            if (GameManager.isGameOver)
            {
                Agent.speed = 0f;
                // The agent, the animator and the tree are all switched off. The early return
                // skips the story-mode and re-enable checks.
                Agent.enabled = false;
                enemyAnimator.enabled = false;
                behaviourTree.DisableBehavior();
                return;
            }

            if (ModeController.isStoryModeActive)
            {
                behaviourTree.DisableBehavior();
                return;
            }

            // If the tree was disabled earlier, for example by story mode, it is turned back on
            // here once neither stop condition holds.
            if (!this.behaviourTree.isActiveAndEnabled)
            {
                behaviourTree.EnableBehavior();
                return;
            }           
        }

        void initialize() {
			setDamage();
			setState (State);
		}

        #region Setters

        void setEnemy()
        {
            // Every enemy starts with LOW health and damage types before its visual type is
            // applied.
            healthType = EnemyEnums.HealthType.LOW;
            DamageType = EnemyEnums.Damage.LOW;
            // During the tutorial on mission 3, a grenade-throwing enemy gets MaxHealth 150.
            if(TutorialController.instance.currentState != TutorialController.TutorialState.DONE && UserPrefs.currentMissionNo == 3 && this.isThrowGrenade)
            {
                this.gameObject.GetComponent<EnemyHealth>().MaxHealth = 150;
            }
            // materials and fadeMaterials are indexed in parallel. BLACK and SNIPER_GREEN use
            // index 0, AK_47_GREEN and SNIPER_RED use 1, and AK_47_RED uses 2, so AK_47_RED needs
            // at least three entries. An empty materials array leaves the mesh as it is.
            if (materials.Length > 0) {

				if (ENEMY_TYPE == EnemyEnums.Type.BLACK) {
					MESH.material = materials [0];
                    ragdollMesh.material = materials[0];
                    // The matching fade material goes into slot 0 of RagdollDisappearnce, so the
                    // ragdoll fades out with the same colour scheme.
                    this.GetComponent<RagdollDisappearnce>().materialsList[0] = fadeMaterials[0];

                }
				else if (ENEMY_TYPE == EnemyEnums.Type.AK_47_GREEN) {
					MESH.material = materials [1];
                    ragdollMesh.material = materials[1];
                    this.GetComponent<RagdollDisappearnce>().materialsList[0] = fadeMaterials[1];
                }
				else if (ENEMY_TYPE == EnemyEnums.Type.AK_47_RED) {
					MESH.material = materials [2];
                    ragdollMesh.material = materials[2];
                    this.GetComponent<RagdollDisappearnce>().materialsList[0] = fadeMaterials[2];
                }
                else if (ENEMY_TYPE == EnemyEnums.Type.SNIPER_GREEN) {
                    MESH.material = materials[0];
                    ragdollMesh.material = materials[0];
                    this.GetComponent<RagdollDisappearnce>().materialsList[0] = fadeMaterials[0];
                    // Sniper types reuse the green and red materials and switch the tree into
                    // sniper mode.
                    behaviourTree.SetVariableValue("isSniper", true);
                }
                else if (ENEMY_TYPE == EnemyEnums.Type.SNIPER_RED)
                {
                    MESH.material = materials[1];
                    ragdollMesh.material = materials[1];
                    this.GetComponent<RagdollDisappearnce>().materialsList[0] = fadeMaterials[1];
                    behaviourTree.SetVariableValue("isSniper", true);
                }
            }
        }
        /// <summary>
        /// set behaviors required for behavior tree
        /// </summary>
        public void setBehaviorVariables()
        {
            // Requires modeController and its playerHitBox to be present when Start runs.
            behaviourTree.SetVariableValue("PlayerTarget", modeController.playerHitBox.gameObject);
        }

        public void PlayDeathSound()
        {
            // lastDeathTime is static, so across all enemies at most one death sound starts in any
            // 2 seconds. The cooldown also restarts when sound is off.
            if (Time.time > lastDeathTime + 2)
            {
                lastDeathTime = Time.time;
                if (UserPrefs.isSoundEnabled)
                {
                    soundSource.PlayOneShot(deathSound);
                }
            }
        }
        public void PlayAttackSound()
        {
            // Same shared throttle as the death sound, using a 1.5-second cooldown.
            if (Time.time > attackTime + 1.5f)
            {
                attackTime = Time.time;
                if (UserPrefs.isSoundEnabled)
                {
                    soundSource.PlayOneShot(attackSound);
                }
            }
        }
        public void PlayHitSound()
        {
            // Same shared throttle, using a 1.5-second cooldown.
            if (Time.time > hitTime + 1.5f)
            {
                hitTime = Time.time;
                if (UserPrefs.isSoundEnabled)
                {
                    soundSource.PlayOneShot(hitSound);
                }
            }
        }

        /// <summary>
        /// Static timestamps shared by every enemy, so the throttles limit all enemies together
        /// rather than each one.
        /// </summary>
        static float hitTime;
        static float attackTime;
        static float lastDeathTime;

        public AudioClip hitSound;
        public AudioClip stepSound;
        public AudioClip deathSound;
        public AudioClip attackSound;
        public AudioSource soundSource;

        [HideInInspector]
        public AnimatorOverrideController[] controllers;

        /// <summary>
        /// Filled by EnemyWavePoint components in their Awake; setTargetobjects chooses from it.
        /// </summary>
        [HideInInspector]
        public List<GameObject> destinationPosList;
        /// <summary>
        /// The last target chosen by setTargetobjects, kept so the same point is not picked twice
        /// in a row.
        /// </summary>
        GameObject targetObject;
        public bool isThrowGrenade;
        [HideInInspector]
        public bool isRun;
        [HideInInspector]
        public bool isIdle;
        [HideInInspector]
        public bool isCrouch;
        [HideInInspector]
        public bool isPatrol;
        [HideInInspector]
        public bool startFire;

        [HideInInspector]
        public BehaviorTree behaviourTree = null;

        float alertRange = 0f;
        float bulletAlertRange = 0f;
        public void setTargetobjects()
        {
            if (this.behaviourTree == null)
            {
                behaviourTree = transform.GetComponent<BehaviorTree>();
            }
            // Picks a random wave point other than the previous one and writes it to the tree's
            // Target variable.
            int targetIndex = 0;
            int numOfRandams = 0;
            if (targetObject == null)
            {
                // With no previous target any index is accepted. An empty list makes the lookup
                // below throw, because Random.Range(0, 0) returns 0.
                targetIndex = UnityEngine.Random.Range(0, destinationPosList.Count);
            }
            else
            {
                targetIndex = UnityEngine.Random.Range(0, destinationPosList.Count);
                // Redraws while the draw matches the previous target, at most Count*4 times. With
                // 3 points that is 12 redraws.
                while(targetObject.transform.Equals(destinationPosList[targetIndex].transform) && numOfRandams < destinationPosList.Count*4)
                {
                    targetIndex = UnityEngine.Random.Range(0, destinationPosList.Count);
                    numOfRandams++;
                }
                // If every redraw still hit the previous target, the next index is taken instead.
                // With 3 points and index 1 that gives 2; with a single point it stays 0, so the
                // same point is used again.
                if (targetObject.transform.Equals(destinationPosList[targetIndex].transform))
                {
                    targetIndex = (targetIndex + 1) % destinationPosList.Count;
                }
            }
            targetObject = destinationPosList[targetIndex];
            behaviourTree.SetVariableValue("Target", targetObject);
            // Lets this method work even when it is called before Awake has cached the animator.
            if (this.enemyAnimator == null)
            {
                this.enemyAnimator = this.gameObject.GetComponent<Animator>();
            }
        }

        private void ResetReviveCase()
        {
            // Ends the post-revive pause that FixedUpdate scheduled.
            isDisableIncaseOfRevive = false;
        }

        void increaseSpeed() {
			downSpeed = 8f;
		}

		//Activting enemy
		void activeEnemy() {
			isActive = true;
			// isActive is what lets FixedUpdate's revive handling apply the attack pause to this
			// enemy.
			transform.GetComponent<Rigidbody>().isKinematic = true;
		}

        public void setEscapeScenerio()
        {
            // Runs at most once every 8 seconds per enemy. It scans all EnemyController objects
            // for ones within 30 units that are alive and are not this enemy.
            if (Time.time > lastTimeEscapeCheck + 8f)
            {
                lastTimeEscapeCheck = Time.time;
                EnemyController otherEnemy;
                float distance = 30f;
                EnemyController[] enemyControllerList = FindObjectsOfType(typeof(EnemyController)) as EnemyController[];
                for (int i = 0; i < enemyControllerList.Length; i++)
                {
                    if (enemyControllerList[i] != null)
                    {
                        float currentDisatnce = Vector3.Distance(enemyControllerList[i].transform.position, this.transform.position);
                        otherEnemy = enemyControllerList[i].GetComponent<EnemyController>();
                        if (currentDisatnce < distance && !otherEnemy.isDead && otherEnemy != this)
                        {
                        }
                    }
                }
            }
        }

        public void setCurrent(EnemyState state)
        {
            CurrentState = state;
        }

        public void destroyStateScript(string scriptName) {
			// Removes a component by type name, and does nothing if the component is absent.
			if(this.gameObject.GetComponent(scriptName)) {
				Destroy (this.gameObject.GetComponent (scriptName));
			}
		}

		public void setDamage() {
			float modifier = 1f;
			// Mission 5 or lower gives 1.5, missions 6 to 9 give 2, and missions 11 to 19 give
			// 2.5. Mission 10 and missions 20 and above fall through to 2.0.
			if(UserPrefs.currentMissionNo <= 5)
			{
				modifier = 1.5f;
			}
			else if(UserPrefs.currentMissionNo > 5 && UserPrefs.currentMissionNo < 10)
			{
				modifier = 2f;
			}
			else if(UserPrefs.currentMissionNo > 10 && UserPrefs.currentMissionNo < 20)
			{
				modifier = 2.5f;
			}
            else
            {
                modifier = 2.0f;
            }

			// For example, mission 3 gives 4 × 1.5 = 6, mission 7 gives 8, and mission 15 gives
			// 10.
			damage = 4 * modifier;
		}

		public void setState(EnemyEnums.States state) {
			State = state;
            // Each listed state adds its own component and starts it with execute. ATTACK and
            // ESCAPE raise the agent's turn rate to 400, while WANDER keeps the current rate. Any
            // other state only updates State.
            switch (State)
            {
                case EnemyEnums.States.ATTACK:
                    Agent.angularSpeed = 400f;
                    gameObject.AddComponent<Attack>();
                    gameObject.GetComponent<Attack>().execute(gameObject);
                    break;
                case EnemyEnums.States.ESCAPE:
                    Agent.angularSpeed = 400f;
                    gameObject.AddComponent<MoveAround>();
                    gameObject.GetComponent<MoveAround>().execute(gameObject);
                    break;
                case EnemyEnums.States.WANDER:
                    gameObject.AddComponent<MoveAround>();
                    gameObject.GetComponent<MoveAround>().execute(gameObject);
                    break;
                case EnemyEnums.States.IDLE:
                    gameObject.AddComponent<Idle>();
                    // Idle is told its state before execute runs.
                    this.gameObject.GetComponent<Idle>().state = EnemyEnums.States.IDLE;
                    this.gameObject.GetComponent<Idle>().execute(gameObject);
                    break;
            }
        }

        public void setHit()
        {
            // Scheduled by the BULLETHIT branch of animate, using invokeTime as the delay.
            AnimController.setHitFalse(animationSpeed);
        }

		public void animate(EnemyEnums.States state_) {
            
            // Each state maps to one animation call and returns. States not listed here change
            // nothing.
            if (state_ == EnemyEnums.States.RUN) {
                AnimController.doRun(runningAnimationSpeed);
                return;
            }

			if (state_==EnemyEnums.States.ATTACK) {
				AnimController.doAttack (attackAnimSpeed);
                    return;
			
			}
			if (state_==EnemyEnums.States.BULLETHIT) {
                // randomNumber selects the hit variant, and setHit clears the hit flag after
                // invokeTime seconds.
                this.AnimController.doHit(this.hitAnimSpeed,randomNumber);
                Invoke("setHit", this.invokeTime);
				return;
			}
			if (state_==EnemyEnums.States.WALK) {
				
                    AnimController.doWalk(walkingAnimationSpeed);

                    return;				
			}

		
			if (state_==EnemyEnums.States.GROWL) {
				AnimController.doGrowl(animationSpeed);
                    return;
					
			}
			if (state_==EnemyEnums.States.IDLE) {
				AnimController.doIdle(idleAnimSpeed,randomNumber);

                    return;
			
			}
			if (state_==EnemyEnums.States.DEAD) {
                AnimController.doDead(animationSpeed);

                    return;
			
			}
			if (state_==EnemyEnums.States.CRAWL) {
				// Crawling uses a fixed speed of 0.4 instead of one of the speed fields.
				AnimController.doCrawl(0.4f);

                    return;
			
			}
			if (state_==EnemyEnums.States.LEGSHOT) {
                AnimController.doLegShot(this.animationSpeed);
                    return;
				
			}
		}

        public void ActiveBossParticleEffect()
        {
            // An unassigned or destroyed effect skips activation. Otherwise the effect appears one
            // second later.
            if (this.bossparticleeffect)
            {
                Invoke("WaitToActiveParticleEffect", 1f);
            }
        }

        private void WaitToActiveParticleEffect()
        {
       
            this.bossparticleeffect.SetActive(true);
        }

        [HideInInspector]
        public bool isOnGroundActive;
        [HideInInspector]
        public GameObject bossWeapon;
        [HideInInspector]
		public EnemyEnums.AlertRange alertRangeType; 
        [HideInInspector]
		public EnemyEnums.BulletAlertRange bulletAlertRangeType;
        [HideInInspector]
        public bool isInAttackMode;

        public void DisableAttack()
        {
            attackDisabled = true;
            // Writes the Animator parameter directly rather than going through AnimController.
            enemyAnimator.SetBool("IsInAttack", false);
        }

        [HideInInspector]
        public GameObject bossparticleeffect;

        [HideInInspector]
        public float waitTimeAfterGetHit = 1f;
        [HideInInspector]
        public float hitAnimSpeed = 1f;
        [HideInInspector]
        public float animationSpeed = 1f;
        [HideInInspector]
        public float attackAnimSpeed = 1f;
        [HideInInspector]
        public float idleAnimSpeed = 0.5f;
        [HideInInspector]
        public float runningAnimationSpeed = 1f;
        [HideInInspector]
        public float walkingAnimationSpeed = 1f;
        /// <summary>
        /// Read only in Awake, where it becomes the agent's stopping distance.
        /// </summary>
        [HideInInspector]
        public float EnemyAttackDistance = 7f;
        [HideInInspector]
        public float downSpeed = 2.5f;
        public float walkSpeed = 5f;
        public float runSpeed = 10f;
        public float angularSpeed = 120f;
        public float runAngularSpeed = 120f;
        [HideInInspector]
        public int grenadeThrowTime = 12;


        public void Attack()
        {
            // Firing is blocked after game over and during the post-revive pause.
            if (GameManager.isGameOver || isDisableIncaseOfRevive)
            {
                return;
            }
            // The turret is enabled before each shot because setFiringScript may have disabled it.
            this.gameObject.GetComponent<SimpleTurret>().enabled = true;
            this.gameObject.GetComponent<SimpleTurret>().DoFire();
            this.PlayAttackSound();
        }

        public void throwGrenade()
        {
            if (GameManager.isGameOver || isDisableIncaseOfRevive)
            {
                return;
            }
            this.gameObject.GetComponent<SimpleTurret>().enabled = true;
            this.gameObject.GetComponent<SimpleTurret>().ThrowGrenade();
        }

        public void showGrenadeIndicator()
        {
            if (GameManager.isGameOver || isDisableIncaseOfRevive)
            {
                return;
            }
            // Shows this enemy's grenade marker, stops the player's current weapon use and passes
            // the marker to MenuManager.
            GrenadeAlert.SetActive(true);
            FindObjectOfType<ShootableWeapon>().TryStopUse();
            SingeltonBase<MenuManager>.Instance.ThrowGrenade(GrenadeAlert);
            // In the tutorial grenade step, the enemy's animation freezes for 4 seconds while the
            // zoom camera is aimed at it and its marker.
            if (TutorialController.instance.currentState == TutorialController.TutorialState.GRENADE_STEP)
            {
                this.enemyAnimator.enabled = false;
                SingeltonBase<GameplayController>.Instance.grenadeAlert.GetComponent<CameraPathBezier>().target.position = this.transform.position;
                SingeltonBase<GameplayController>.Instance.grenadeAlert.GetComponent<EnemyZoom>().marker = GrenadeAlert;
                SingeltonBase<GameplayController>.Instance.grenadeAlert.SetActive(true);
                Invoke("enableAnimator", 4f);
            }
        }

        private void enableAnimator()
        {
            enemyAnimator.enabled = true;
        }

        float calculateAngleBtwPoints()
        {
            // The direction runs from the active player to this enemy. The unsigned angle (0 to
            // 180) is measured against the player's forward.
            Vector3 dirToTarget = this.transform.position - modeController.getActivePlayer().transform.position;
            float angle = Vector3.Angle(dirToTarget, modeController.getActivePlayer().transform.forward);
            Vector3 cross = Vector3.Cross(Vector3.up, modeController.getActivePlayer().transform.forward);
            // Cross(up, forward) is the player's right, so an enemy on the right gives a positive
            // angle: directly to the right gives 90, directly to the left gives -90. Sign(0) is 1,
            // so straight ahead or straight behind counts as positive.
            float side = Mathf.Sign(Vector3.Dot(dirToTarget, cross));
            angle = side * angle;
            return angle;
        }

        public void slowMotion()
        {
            // The animator speed shrinks from its current value, so repeated calls compound (1,
            // then 0.2, then 0.04). Walk and run speeds are always computed from the base values.
            enemyAnimator.speed = PercentageReduction(enemyAnimator.speed);
            this.behaviourTree.SetVariableValue("WalkSpeed", PercentageReduction(this.walkSpeed));
            this.behaviourTree.SetVariableValue("RunningSpeed", PercentageReduction(this.runSpeed));
        }
        public void resetMotion()
        {
            // Restores speed 1 and the base walk and run speeds, undoing any number of slowMotion
            // calls.
            enemyAnimator.speed = 1f;
            this.behaviourTree.SetVariableValue("WalkSpeed", this.walkSpeed);
            this.behaviourTree.SetVariableValue("RunningSpeed", this.runSpeed);
           
        }

        /// <summary>
        /// calculates eighty percent of speed from speed and return subtracted value
        /// </summary>
        /// <param name="Speed"></param>
        /// <returns>Speed - 80% of speed</returns>
        private float PercentageReduction(float Speed)
        {
            // Keeps 20% of the input; for example, 5 becomes 5 - 4 = 1.
            return Speed - ((Speed * 80) / 100);
        }
        
        public void resetAllAnimParameters()
        {
            // Unity's null check also covers a destroyed Animator; the component is fetched again
            // in that case.
            if (!enemyAnimator)
            {
                enemyAnimator = this.gameObject.GetComponent<Animator>();
            }
            enemyAnimator.SetBool("isRun", false);
            enemyAnimator.SetBool("isHit", false);
            enemyAnimator.SetBool("isWalk", false);
            enemyAnimator.SetBool("isDead", false);
            enemyAnimator.SetBool("isIdle", false);
            enemyAnimator.SetBool("isFire", false);
            enemyAnimator.SetBool("isCrouch", false);
            enemyAnimator.SetBool("isGrenade", false);
        }

        public void setAttackPosition()
        {
            // The integer Random.Range excludes its upper bound, so the result is 1, 2 or 3.
            switch (UnityEngine.Random.Range(1, 4))
            {
                case 1:
                    {
                        // Exactly one of the three position flags is true after each case.
                        behaviourTree.SetVariableValue("SittingPos",true);
                        behaviourTree.SetVariableValue("StandingPos", false);
                        behaviourTree.SetVariableValue("LPos", false);
                    }
                    break;
                case 2:
                    {
                        behaviourTree.SetVariableValue("StandingPos", true);
                        behaviourTree.SetVariableValue("SittingPos", false);
                        behaviourTree.SetVariableValue("LPos", false);
                    }
                    break;
                case 3:
                    {
                        behaviourTree.SetVariableValue("LPos", true);
                        behaviourTree.SetVariableValue("StandingPos", false);
                        behaviourTree.SetVariableValue("SittingPos", false);
                    }
                    break;
                default:
                    break;
            }
        }

        public void setFiringScript()
        {
            // Attack and throwGrenade turn the turret back on when they run.
            this.gameObject.GetComponent<SimpleTurret>().enabled = false;
        }
        public void setVariables()
        {
            if (this.behaviourTree == null)
            {
                behaviourTree = transform.GetComponent<BehaviorTree>();
            }
            // Clears all four movement modes in the tree. The tree is looked up first, so this
            // also works before Awake.
            behaviourTree.SetVariableValue("isRun", false);
            behaviourTree.SetVariableValue("isIdle", false);
            behaviourTree.SetVariableValue("isCrouch", false);
            behaviourTree.SetVariableValue("isPatrol", false);
        }

        public void AlertAttack()
        {
            // Leaves idle and patrol and sets isAttack in the tree.
            behaviourTree.SetVariableValue("isIdle", false);
            behaviourTree.SetVariableValue("isPatrol", false);
            behaviourTree.SetVariableValue("isAttack", true);
        }

        public void setAgentActive()
        {
            // Enables the NavMeshAgent; setAgentDeactive below disables it.
            Agent.enabled = true;
        }
        public void setAgentDeactive()
        {
            Agent.enabled = false;
        }
        /// <summary>
        /// Enemy is dead by reaching zero health
        /// set the isDead flag to true 
        /// set the mesh to inactive and ragdoll to active
        /// </summary>
        public void onEnemyDeath()
        {
            // Marks the tree as dead and untags the object before the body is swapped for the
            // ragdoll.
            behaviourTree.SetVariableValue("IsDead", true);
            gameObject.tag = "Untagged";
            // Only the children move to layer 21; the root object keeps its own layer.
            ChangeLayersRecursively(this.gameObject.transform);
            ragdoll.SetActive(true);
            
            foreach(Rigidbody rb in ragdoll.GetComponentsInChildren<Rigidbody>())
            {
                // Gravity is turned on for every ragdoll rigidbody so that it falls once active.
                rb.useGravity = true;
            }
            for (int i = 0; i < Meshes.Length; i++)
            {
                Meshes[i].SetActive(false);
            }
            // The kill is counted before isDead is set.
            MissionManager.IncrimentTotalKills();
            isDead = true;
            // During the last-bullet animation the ragdoll is not handed to RagdollDisappearnce.
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION)
            {
                this.gameObject.GetComponent<RagdollDisappearnce>().enabled = true;
            }
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ENEMYDEATHSOUND);
           // ComboKill is reset, then its count is raised by one, and the new count is shown.
           SingeltonBase<GameplayController>.Instance.comboKillSlider.GetComponent<ComboKill>().Reset();
            SingeltonBase<GameplayController>.Instance.comboKillSlider.GetComponent<ComboKill>().ComboKillCount++;
            SingeltonBase<MenuManager>.Instance.showComboKill(SingeltonBase<GameplayController>.Instance.comboKillSlider.GetComponent<ComboKill>().ComboKillCount);
            // The Animator is switched off last so that it no longer drives the bones under the
            // ragdoll.
            enemyAnimator.enabled = false;
        }

        void ChangeLayersRecursively(Transform trans)
        {
            foreach (Transform child in trans)
            {
                // Visits children depth first, so every descendant at any depth gets layer 21.
                child.gameObject.layer = 21;
                ChangeLayersRecursively(child);
            }
        }

        public void setLaserON()
        {
            LaserLight.SetActive(true);
        }

        public void setLaserOFF()
        {
            LaserLight.SetActive(false);
        }
        #endregion

        public void showDangerIndicator()
        {
            // Only the bazooka enemy shows the danger indicator, and only while the HUD is
            // visible.
            if (this.ENEMY_NAME == EnemyEnums.Name.Enemy_Bazooka)
            {
                if (FindObjectOfType<GamePlayManager>().HUD.activeSelf)
                {
                    HudMenuManager.instance.Indication();
                }
             
            }
        }
	}

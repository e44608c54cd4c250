/*
 * Sets up each mission scene and serves scene objects to other scripts. Awake resets per-mission
 * statics and the power-up availability flags, and takes the no-reload boost from the saved player
 * data. For indoor levels it also swaps in the night skybox and turns off 360 rotation. Getters
 * find the player, its damage handler and the target by tag on first use and cache them. Other
 * methods send camera shake messages, time the glow effect, take pooled effects, swap the first-
 * and third-person shooters and play out the final kill.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class ModeController : MonoBehaviour{
	/// <summary>
	/// Indexed by mission number minus one, so mission 1 reads entry 0.
	/// </summary>
	public bool[] isNightMode;
	/// <summary>
	/// Time of the last blood effect handed out, used to space effects at least 0.05 s apart.
	/// </summary>
	float lastBulletTime;
	public static int HIGH_VALUE_TARGET_COUNT;
	public Material nightMode;
	public static bool levelCompleteMenu =true;
	public static bool isStoryModeActive;
	public GameObject ThirdShooter;
	public GameObject FirstShooter;
	public GameObject enemyBullet;
	public GameObject bloodEffect;
	public GameObject bloodEffectHeadShot;
	public GameObject FirstPersonTarget;
	public GameObject ThirdPersonTarget;
	public GameObject FirstPersonAimSprite;
	private bool isThirdActivated = false;
	public GUIText missionText;
	public GameObject MiniMapCamera;
	private GameObject player;
	private vp_DamageHandler damageHandler;
	public GameObject playerTarget1;
	public vp_FPPlayerEventHandler PlayerEventHandler;
	public vp_Message<float> CameraGroundStomp;
	public GameObject playerTargetPoint;
	public static bool isNoReloadBoost;
	public Transform playerHitBox;
	public GlowEffect glowEffect;
	public bool isOutDoor;


	void Awake () {
		if (SingeltonBase<PlayerDataController>.Instance) {
			PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
			// Only a stored count of 2 or more turns the boost on; 0 or 1 leaves it off.
			if(playerData.PlayerNoGunReload > 1) {
				isNoReloadBoost = true; 
			}
			else {
				isNoReloadBoost = false;
			}
			// The in-mission power-up flags start false at every scene load; Awake sets them in
			// memory only and does not save them.
			playerData.isSlomoAvailable = false;
			playerData.isShockWavAvailable =false;
			playerData.is30HealthAvailable = false;
			playerData.is50DamageAvailable = false;
			UserPrefs.slowMoUse = false;
		}
		PlayerEventHandler =  FindObjectOfType(typeof(vp_FPPlayerEventHandler)) as vp_FPPlayerEventHandler;
		MissionManager.LastBullet = false;
		HIGH_VALUE_TARGET_COUNT = 0;
		// Any mission above 3 marks the tutorial as done.
		if(UserPrefs.currentMissionNo > 3) {
			UserPrefs.isTutorialCompleted = true;
		}
		// An indoor level gets the night skybox and no 360 rotation; an outdoor level keeps its
		// skybox.
		if(!isOutDoor) {
			RenderSettings.skybox = nightMode;
			Constants.IS_360_ROTATION_CASE = false;
		}
		else {
			Constants.IS_360_ROTATION_CASE = true;
		}
		glowEffect = FindObjectOfType(typeof(GlowEffect)) as GlowEffect;
		GameManager.isGameComplete = false;
		Constants.isFiftryPercentDamagePowerUp = false;
		EnemyController.Prirority = 10;
	}

	void Start () {
		// Resets the time scale on entry, so a slow-motion value left over from an earlier scene
		// does not carry into this one.
		Time.timeScale = 1f;
	}

	public void StompMessage() {
		PlayerEventHandler.CameraGroundStomp.Send(0.025f);
	}
	public void sendWaveMessage() {
		PlayerEventHandler.CameraBombShake.Send(0.3f);
	}
	public void showGlowEffect() {
		// The glow turns on 1 s after the call and stays on for 4 s, so it ends 5 s after the
		// call.
		Invoke("waitToShowGlowEffect",1f);
	}
	void waitToShowGlowEffect() {
				glowEffect.enabled = true;
		Invoke("disableGlowEffect",4f);
	}
	void disableGlowEffect() {
		glowEffect.enabled = false;
	}
	public bool isNightModeLevel() {
		return isNightMode [UserPrefs.currentMissionNo - 1];
	}
	public vp_DamageHandler getDamageHandler() {

		// Unity's overloaded bool check also treats a destroyed handler as missing, so the handler
		// is looked up again after the player is replaced.
		if(!damageHandler) {
			damageHandler = GameObject.FindGameObjectWithTag("Player").GetComponent<vp_DamageHandler>();
		}
		return damageHandler;
	}
	public GameObject getActivePlayer() {
		if(player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}
		return player;
	}

	public GameObject getPlayerTarget() {

		if(playerTargetPoint == null) {
			playerTargetPoint = GameObject.FindGameObjectWithTag("Target");
		}
		return playerTargetPoint;
	}

	public GameObject getActiveTargetPlayer1() {
		return playerTarget1;
	}
	
	public void MovePlayer() {
		// Moves FirstShooter to local x -83 over 4 s after a 3 s delay, then calls Rotate on this
		// object, which has an empty body.
		iTween.MoveTo(FirstShooter, iTween.Hash("x", -83,"delay",3,  "time", 4.0f, "isLocal", true, "easetype", iTween.EaseType.linear,"oncomplete","Rotate","oncompletetarget",gameObject));
	}
	void Rotate() {
	}
	public void setMissionTotalKills(int count) {
		if (missionText != null) {
			missionText.text = "Enemies :" +count;
		}
	}
	public GameObject getEnemyBullet(){
	 return ObjectPoolNew.instance.GetObjectForType(enemyBullet.name, false, new Vector3(0 ,0 ,0));
	}
	public GameObject getBloodEffect(float distance){
		return ObjectPoolNew.instance.GetObjectForType(bloodEffectHeadShot.name, false, new Vector3(0f ,0f ,0f));
	}
	/// <summary>
	/// Hands out at most one effect per 0.05 s; a call that comes sooner returns null, so callers
	/// must check for null.
	/// </summary>
	public GameObject getBloodEffect(float distance,Vector3 position,bool isHeadShot){
		if(Time.time >= lastBulletTime + 0.05f ){
			lastBulletTime = Time.time;
			if(isHeadShot){
				return ObjectPoolNew.instance.GetObjectForType( bloodEffectHeadShot.name, false, position);
			}else{
				return ObjectPoolNew.instance.GetObjectForType( bloodEffectHeadShot.name, false, position);
			}
		}
		
		return null;
	}
	/// <summary>
	/// Toggles between the two shooter rigs, so each call deactivates the active one and activates
	/// the other.
	/// </summary>
	void SwapControls() {
	    if(isThirdActivated) {
			isThirdActivated = false;
			ThirdShooter.SetActive(false);
			FirstShooter.SetActive(true);
		}else {
			isThirdActivated = true;
			FirstShooter.SetActive(false);
			ThirdShooter.SetActive(true);
		}
	}
	void enemyDeathSound() {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LAST_ENEMY_DEATH_SOUND);
	}
	
	/// <summary>
	/// Plays out the killing shot. It kills the enemy, asks the MissionManager object, found by
	/// name, to wait before completing the mission, spawns a flesh impact at the stored hit point
	/// and plays the last-hit sound.
	/// </summary>
	public void LastAnimationHit (GameObject enemy)
	{
		enemy.GetComponent<EnemyController> ().onEnemyDeath ();
		GameObject.Find ("MissionManager").GetComponent<MissionManager> ().waitBeforeCompleteMission ();
		Instantiate (Resources.Load ("effects/impactFlesh"), UserPrefs.hitRaycastPoint, UserPrefs.firePoint.transform.rotation);
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LAST_BULLET_HIT_SOUND);
		if (bloodEffect) {
			Vector3 rot = UserPrefs.firePoint.transform.rotation.eulerAngles;
			// Flips the yaw of the fire point, so a fire point facing 30° gives a blood effect
			// facing -30°.
			bloodEffect.transform.rotation = Quaternion.Euler(rot.x,-rot.y, rot.z); 
			bloodEffect.transform.position = UserPrefs.hitRaycastPoint;
		}
	}
	
}

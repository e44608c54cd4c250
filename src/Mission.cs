/*
 * Wraps a MissionInfo for a scene object, and most properties simply read and write its fields.
 * Initialize stores the info and the manager and sets up per-mission state. The kill counters
 * decide when the level ends. Reaching the kill target or the points target disables controls and
 * plays the last-bullet animation unless Constants.isVehicleLevel is set. A boss death marks the
 * game complete, and enemyReached counts escapes until it sets a failure reason on MissionManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MissionControler;

public class Mission : MonoBehaviour {
	
	private const int MAX_RANDOM_ENEMY_VARIATIONS_EASY = 1;
	private const int MAX_RANDOM_ENEMY_VARIATIONS_MEDIUM = 2;
	private const int MAX_RANDOM_ENEMY_VARIATIONS_HARD = 3;


	public MissionInfo missionInfo;
	public Transform playerPositionTransform;

	private MissionManager manager;

	/// <summary>
	/// This variable describing the position of the player in the mission
	/// </summary>
	private PlayerPosition playerPosition;

	/// <summary>
	/// Describes the gun that the player has in his hand
	/// </summary>
	private GunType gunType;
	// Number of visible enmies to be spawned on map for this mission waypoint
	private int leftToActivate;
	// Number of waves will be spawned on level load with waves having visible characters
	private int leftToSpawnOnMap;
	//Number of enemies will be repositioned while the level is active and all the enemies of the current wave are dead
	private int leftToReposition;
	//Array of visible enemyes(targets) on map for this mission
	private GameObject[] enemyVisible;
	//Array of invisible enemyes for this mission
	private GameObject[] enemyInvisible;
	//Array of visible enemy destination position on the map for this mission
	private GameObject[] enemyDestinationPos;
	private Stack<GameObject> standAloneEnemiesStack;
	private Stack<GameObject> enemyInvisibleStack;
	private GameObject[] enemyInvisiblePos;

	private const int MAX_LIMIT_FOR_REPOSITIONING = 10;
	private const int MAX_LIMIT_FOR_REPOSITIONING_FOR_TIMED_LEVELS = 20;

	private Transform levelPrefab;
	
	public int gangestar1Count;
	public int gangestarCount;
	public int enemyKilled;
	public int enemyKilledPoints;
	public GameObject currentLevelPrefab;
	public int numberOfEnemiesReachedDestination;
	private float timeDelayForEnemyEscape;

	/// <summary>
	/// A static property whose value lives on the WeaponController singleton, so every Mission
	/// reads and writes the same flag.
	/// </summary>
	public static bool IsFireFirst
	{
		get{
			return SingeltonBase<WeaponController>.Instance.IsFirstFire;}
		set{
			SingeltonBase<WeaponController>.Instance.IsFirstFire = value;}
	}
	public string Name{ 
		get{ return missionInfo.name; } 
		set{ missionInfo.name = value; }
	}
	
	public int TotalTime{
		get{ return missionInfo.totalTime; }
		set{ missionInfo.totalTime = value; }
	}
	
	public int TotalEnemiesToKill{
		get { return missionInfo.totalEnemiesToKill; }
		set { missionInfo.totalEnemiesToKill = value; }
	}

	public int TotalEnemiesPointsToKill
	{
		get { return missionInfo.totalEnemiesPointsToKill; }
		set { missionInfo.totalEnemiesPointsToKill = value; }
	}

	public int MaxEnemiesActive{
		
		get{ return missionInfo.maxEnemiesActive; }
		set{ missionInfo.maxEnemiesActive = value; }
	}
	
	public MissionType MissionType{ 
		
		get{ return missionInfo.missionType; }
		set{ missionInfo.missionType = value; }
	}
	
	/// <summary>
	/// Backed by the info's gold field.
	/// </summary>
	public int SkullsToUnlock{
		get{ return missionInfo.gold; }
		set{ missionInfo.gold = value; }
	}

	public int CashToEarn 
	{ 
		get{ return missionInfo.cashToEarn; }
		set{ missionInfo.cashToEarn = value; }
	}

	public int EnergyToConsume
	{
		get{return missionInfo.energyToConsume;}
		set{missionInfo.energyToConsume = value;}
  }

	public int[] RecommendedWeapons { 
		get{ return missionInfo.recommendedItems; }
		set{ missionInfo.recommendedItems = value; }
	}
	
	// Time of mission i.e day or night
	public MissionTime MissionTime { 
		get{ return missionInfo.time; }
		set{ missionInfo.time = value; }
	}
	
	public PlayerPosition PlayerPosition
	{ 
		get{ return missionInfo.position; }
		set{ missionInfo.position = value; }
	}
	
	public GunType GunType
	{ 
		get{ return missionInfo.guntype; }
		set{ missionInfo.guntype = value; }
	}
	
	/// <summary>
	/// missionInfo must be set, here or in the inspector, before any forwarding property is used.
	/// Random.Range with int bounds excludes the maximum, so gangestar1Count is 0–3. The stack only
	/// gets an initial capacity of 10.
	/// </summary>
	public void Initialize(MissionInfo missionInfo, MissionManager manager)
	{
		this.missionInfo = missionInfo;
		this.manager = manager;
		gangestar1Count = UnityEngine.Random.Range(0,4);
		standAloneEnemiesStack = new Stack<GameObject>(MAX_LIMIT_FOR_REPOSITIONING);
		
	}
	
	public int TotalEnemiesOnMap 
	{ 
		get{ return missionInfo.totalEnemiesOnMap; }
		set{ missionInfo.totalEnemiesOnMap = value; }
	}
	
	public bool IsNavigationActive { 
		get{ return missionInfo.isNavigationActive; }
		set{ missionInfo.isNavigationActive = value; }
	}
	
	public bool IsObjective { 
		get{ return missionInfo.isObjective; }
		set{ missionInfo.isObjective = value; }
	}
	
	public bool IsSuccessUponTimeEnd { 
		get{ return missionInfo.successUponTimeEnd; }
		set{ missionInfo.successUponTimeEnd = value; }
	}
	
	public EnemyFireRateLevel enemyFireRate { 
		get{ return missionInfo.fireRate; }
		set{ missionInfo.fireRate = value; }
	}  
	
	public EnemyStartingStance enemyStartingStance { 
		get{ return missionInfo.enemyStartingStance; }
		set{ missionInfo.enemyStartingStance = value; }
	}  
	
	public int TotalStandaloneEnemies
	{
		get{
			return missionInfo.totalStandaloneEnemies;}
		set{ missionInfo.totalStandaloneEnemies = value; }
	}
	
	/// <summary>
	/// Instantiates the prefab at the world origin with no rotation and resets
	/// MissionManager.LastBullet.
	/// </summary>
	public void play(string missionToLoad, GameObject levelPrefab)
	{
		Instantiate(levelPrefab, Vector3.zero,Quaternion.identity);

		MissionManager.LastBullet =false ;
	}
	
	private void increaseFieldOfViewLastEnemy()
	{
		
	}
	
	/// <summary>
	/// Each call counts one kill. Because the check uses &gt;=, every call at or past the target
	/// repeats the end-of-level steps, so with a target of 5 both the fifth and sixth calls trigger
	/// them. Any exception is logged and swallowed.
	/// </summary>
	public void LevelComplete()
	{
		try
		{
		enemyKilled++;
		if (enemyKilled >= TotalEnemiesToKill)
		{
			SingeltonBase<MenuManager>.Instance.deactivateBloodSprites();
			SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
					if (! Opsive.ThirdPersonController.Constants.isVehicleLevel)
					MissionManager.LastBulletAnimation ();
		}
		
		}
		catch(Exception e)
		{
			Debug.Log("Exception caught" + e.ToString());
		}
	}

	/// <summary>
	/// Points accumulate across calls. For example, kills worth 40, 35 and 30 against a target of
	/// 100 give totals 40, 75 and 105, and the level ends on the third.
	/// </summary>
	public void LevelCompleteByPoints(int killPoints)
	{
		try
		{
			enemyKilledPoints += killPoints;
			if (enemyKilledPoints >= TotalEnemiesPointsToKill)
			{
				SingeltonBase<MenuManager>.Instance.deactivateBloodSprites();
				SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
				if (! Opsive.ThirdPersonController.Constants.isVehicleLevel)
					MissionManager.LastBulletAnimation ();
			}
		}
		catch(Exception e)
		{
			Debug.Log("Exception caught" + e.ToString());
		}
	}
	
	/// <summary>
	/// Counts a kill, and the level ends at the target only if MissionManager.currentMission is an
	/// objective mission; this Mission's own info is not checked. Otherwise, a dead enemy whose
	/// EnemyController has isBoss set completes the game through the MissionManager object found by
	/// name.
	/// </summary>
	public void respawnRemainingEnemies(GameObject diedEnemy)
	{
		
    try
		{
    enemyKilled++;
		if (enemyKilled >= TotalEnemiesToKill && MissionManager.currentMission.missionInfo.isObjective)
		{
			if (! Opsive.ThirdPersonController.Constants.isVehicleLevel)
				MissionManager.LastBulletAnimation ();
			SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
		}
		else if(diedEnemy.GetComponent<EnemyController>().isBoss)
		{
			GameManager.isGameComplete = true;
			SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
			GameObject.Find("MissionManager").GetComponent<MissionManager>().waitForBossLevelCompleteMission();
		}
    }
		catch(Exception e)
		{
			Debug.Log("Exception caught" + e.ToString());
		} 
	}
	
	
	
	
	
	/// <summary>
	/// Int Random.Range excludes its upper bound, so this returns 1 to maxValue inclusive; for
	/// example, maxValue 3 gives 1, 2 or 3. Floor has no effect on an int.
	/// </summary>
	private int getRandomNumber(int maxValue)
	{
		return (int)Mathf.Floor(UnityEngine.Random.Range(1, maxValue+1));
	}
	
	/// <summary>
	/// The first arrival records the time and counts as 1. Later arrivals count only when they come
	/// at least 2 s after that first one. For example, arrivals at t=10, 11, 12.5 and 13 give
	/// counts 1, 1, 2 and 3, and the failure reason is set at t=13. Only the reason is set here.
	/// </summary>
	public void enemyReached() {
		if (numberOfEnemiesReachedDestination == 0) {
			timeDelayForEnemyEscape =Time.time;
			numberOfEnemiesReachedDestination++;
		}
		
		if(Time.time >= (timeDelayForEnemyEscape + 2.0f)) {
			numberOfEnemiesReachedDestination++;
		}
		if (numberOfEnemiesReachedDestination >= 3) {
			Debug.Log("=======Enemies have escaped=======");
			MissionManager.missionFailedReason = "Enemies managed to escape";
		} 
	}

	public GameObject getLevelPrefab ()
		{
		return currentLevelPrefab;	
	}
	
}

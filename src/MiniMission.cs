/*
 * Runs one stage of a mission as a list of enemy waves. Waves add themselves with registerWave,
 * and shortly after Start the first wave is activated, or an empty stage completes at once. Each
 * unregisterWave either activates the new first wave or hands control to the next area through
 * areaController and zombiesController. Boss stages instead count down remainingWaves and start
 * wave 1 through CallZombieWaves_Boss. The class also picks positions for enemies and remembers
 * recent picks in small ring buffers so they are not repeated. After the first wave ends it can
 * move the player between cover points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Opsive.ThirdPersonController;

public class MiniMission : MonoBehaviour
{
	/// <summary>
	/// Index 0 is always the wave currently in play. Waves leave the list as they unregister, and
	/// an empty list means the stage is cleared.
	/// </summary>
	public List<EnemyWave> enemyWaveList;

	public bool isEmpty = false;
	public bool isDialogue = false;
	public string Dialogue;
	public bool isBossMission = false;
	public AreaController areaController;
	public ZombiesController zombiesController;
	public bool showText = false;
	public string MiniMissionCompleteText;
	public int MissionID;
	public int NextMissionID;
	public const int PERCENTAGE_FOR_NON_TARGET = 75;
	[HideInInspector]
	private List<GameObject> destinationPosList;
	[HideInInspector]
	private List<GameObject> enemyInVisiblePosList;
	public bool isToActiveOnTrigger = false;
	private ModeController modeController;
	public float timeToEnable;
	private float time;
	private DoorManager doorManager;
	public int doorId = 1;
	public int[] autoOpenDoorsList;
	
	public int opened=0;
	public int remainingWaves;
	
	private Transform[] PreviousEnemyDestinations = new Transform[4]; // Remember last 4 destinations
	private Transform[] PreviousEnemyInvisible = new Transform[2];  // Remember last 2 invisible 
	/// <summary>
	/// Slot where the next chosen destination is written. It wraps modulo 4, so the fifth pick
	/// overwrites the first.
	/// </summary>
	private int lastEnemyDestinationPosition = 0;
	private int lastEnemyInvisiblePosition = 0;
	
	private Transform lastEnemyDestination;
	public static int LastHitPoints;
	//--Radar
	public GameObject nextMissionDirection ;
	public GameObject firstMissionDirection ;
	[HideInInspector]public RadarNew radarNew;

	private bool coverMoveStarted ;
	//---- Cover Points
	public bool reviveRotation ;
	public GameObject holesForNextMiniMission;
	public List<GameObject> coverPoints;
	public GameObject coverBarrier;

	/// <summary>
	/// Awake replaces enemyWaveList with a new empty list, so any registerWave call made before it
	/// would be lost.
	/// </summary>
	void Awake()
	{
		enemyWaveList= new List<EnemyWave>();
		destinationPosList = new List<GameObject>();
		enemyInVisiblePosList = new List<GameObject>();


		if(!modeController)
		{
			modeController = FindObjectOfType(typeof(ModeController)) as ModeController;
		}

		// Expects an object tagged Player that has a RadarNew somewhere in its children.
		radarNew =GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<RadarNew> ();
		
		
		
		if(!doorManager)
		{
			doorManager = FindObjectOfType(typeof(DoorManager)) as DoorManager;
		}

		lastEnemyDestination = this.transform;
	}

	void Start()
	{
		// The short delay lets waves call registerWave first. An empty stage completes at once
		// instead.
		Invoke("startMovingZombies", 0.01f);
	}
	
	public void registerWave(EnemyWave enemWave)
	{
		enemyWaveList.Add(enemWave);

	}
	
	/// <summary>
	/// Runs the same area handover as a cleared stage in unregisterWave, with no text or holes. It
	/// also points the navigation controller at nextMissionDirection when that is set.
	/// </summary>
	private void openifEmptyMission()
	{
		MissionManager.isMiniMissionComplete = true;
		areaController.currentMissionID = NextMissionID;
		areaController.activeNextArea();
		
		zombiesController.currentMissionID = NextMissionID;
		zombiesController.activeNextArea();

		if(nextMissionDirection)
		{
			areaController.navigationController.currentCheckPoint = nextMissionDirection.transform;
			areaController.navigationController.enabled = true;
		}

	}

	private void showNavigation()
	{

	}

	public void activeOnGroundEnemies()
	{
		if(enemyWaveList.Count>0)
		{
			enemyWaveList[0].ActivateOnGroundZombies();
		}
	}
	
	/// <summary>
	/// The alert fires when removing a wave leaves exactly one. For example, with 3 waves the first
	/// removal leaves 2 and shows nothing, and the second leaves 1 and shows the alert. In a boss
	/// stage removal only decrements remainingWaves and never advances the area.
	/// </summary>
	public void unregisterWave(EnemyWave enemWave)
	{
		enemyWaveList.Remove(enemWave);
		
		if(enemyWaveList.Count==1)
		{			
			SingeltonBase<MenuManager>.Instance.showAlert ();
		}

		if(!isBossMission)
		{
			if(isMissionCleard())
			{
				if(showText)
				{
					SingeltonBase<MenuManager>.Instance.showText(MiniMissionCompleteText);
					SingeltonBase<MenuManager>.Instance.HideInstructionLabelText(1);
				}
				MissionManager.isMiniMissionComplete =true;
				areaController.currentMissionID = NextMissionID;
				areaController.activeNextArea();
				
				zombiesController.currentMissionID = NextMissionID;
				zombiesController.activeNextArea();

				if(nextMissionDirection && holesForNextMiniMission)
				{
					holesForNextMiniMission.SetActive(true);
				}
			}
			else
			{
				// Activate the next wave
				enemyWaveList[0].ActivateWave();
				MissionManager.isMiniMissionComplete =false;
			}
		}
		else
		{
			remainingWaves --;
		}


		//------ Cover Points
		if (!coverMoveStarted  && coverPoints.Count >= 2 ) {
						coverPoints.RemoveAt (0);
						StartCoroutine (MoveToNextCoverPoint ());
						FindObjectOfType<SpawnSelection> ().m_SpawnLocations [0] = coverBarrier.transform;
						coverMoveStarted = true;
				}
		
	}
	

	/// <summary>
	/// Order matters. Aiming is dropped first, with reviveRotation marking that it was dropped, and
	/// then gameplay input is turned off. After 1.5 s the player faces coverPoints[0] and vaults,
	/// and after another 1.5 s the barrier is hidden. Input is not turned back on here.
	/// </summary>
	IEnumerator MoveToNextCoverPoint()
	{
		yield return new WaitForSeconds (0f);
		if (SingeltonBase<GameplayController>.Instance.chracterController_Script.Aim) {
			SingeltonBase<GameplayController>.Instance.chracterController_Script.Aim = false;
			Constants.ellite_zoom = false;
			reviveRotation = true;
				}


        yield return new WaitForSeconds(0.05f);
       

        Opsive.ThirdPersonController.EventHandler.ExecuteEvent<bool>(SingeltonBase<GameplayController>.Instance.player, "OnAllowGameplayInput", false);

        yield return new WaitForSeconds(1.5f);
		SingeltonBase<GameplayController>.Instance.playerMovement_Script.destination = coverPoints[0].transform;
		SingeltonBase<GameplayController>.Instance.playerMovement_Script.target = SingeltonBase<GameplayController>.Instance.playerMovement_Script.destination;
		SingeltonBase<GameplayController>.Instance.player.transform.rotation = Quaternion.LookRotation(SingeltonBase<GameplayController>.Instance.playerMovement_Script.target.transform.position - SingeltonBase<GameplayController>.Instance.player.transform.position);
		SingeltonBase<GameplayController>.Instance.playerMovement_Script.DoVault();

        yield return new WaitForSeconds(1.5f);
        reviveRotation = false;

        coverBarrier.SetActive(false);
	}
	
	/// <summary>
	/// Uses the door of the current first wave. A doorID of -1 means that wave has no door.
	/// </summary>
	private void openDoor()
	{
		if(doorManager && enemyWaveList[0].doorID!=-1)
		{
			doorManager.OpenDoor(enemyWaveList[0].doorID);
		}
	}

	/// <summary>
	/// Needs at least two waves, because it starts enemyWaveList[1]. It acts only while
	/// remainingWaves is below the wave count, then resets remainingWaves to that count, so
	/// repeated calls do nothing until remainingWaves drops again.
	/// </summary>
	public void CallZombieWaves_Boss()
	{

		if(remainingWaves<enemyWaveList.Count)
		{
			enemyWaveList[1].ActivateWave();
			MissionManager.isMiniMissionComplete =false;
			
			if(doorManager)
			{
				// The coroutine is started by name with the door ID, so the door opens after wave
				// 1's timeToOpenDoor seconds.
				StartCoroutine("openDoor_BossLevel",enemyWaveList[1].doorID);
			}
			remainingWaves = enemyWaveList.Count;
		}
	}
	
	IEnumerator openDoor_BossLevel(int id)
	{
		yield return new WaitForSeconds(enemyWaveList[1].timeToOpenDoor);		
		doorManager.OpenDoor(id);
	}

	public bool isMissionCleard()
	{
		if(enemyWaveList.Count>0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Clears isToActiveOnTrigger when a collider tagged Player enters.
	/// </summary>
	public void OnTriggerEnterByController(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			isToActiveOnTrigger = false;
		}
	}
	
	public void OnTriggerEnterByZombiesController(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{	
		}
	}

	/// <summary>
	/// Called through Invoke from Start. A non-empty stage needs at least one registered wave by
	/// then.
	/// </summary>
	public void startMovingZombies()
	{
		if (isEmpty)
		{
			openifEmptyMission();
			return;
		}
		enemyWaveList[0].ActivateWave();
	}
	
	public void addDestinationPOs(GameObject pos)
	{
		destinationPosList.Add(pos);
	}

	public void addInVisiblePos(GameObject pos)
	{
		enemyInVisiblePosList.Add(pos);
	}

	public bool isItPreviousDestination(Transform destination)
	{
		for(int i=0;i<PreviousEnemyDestinations.Length;i++)
		{
			if(destination.Equals(PreviousEnemyDestinations[i]))
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Whether path to player is not obstructed
	/// </summary>
	public bool isInlineofSightofPlayer(Transform destination)
	{
		destination.LookAt(modeController.getActivePlayer().transform);
		RaycastHit hit;
		
		// Does the ray intersect any objects which are in the player layer.
		if (Physics.Linecast (destination.position, modeController.getActivePlayer().transform.position, out hit))
		{
			// Make sure nothing blocks the way
			if(hit.collider.gameObject.CompareTag("Player"))
			{
				return true;
			}
		}

		return false;
	}
	
	
	/// <summary>
	/// Returns the first position in list order that is more than 50 units from the player and is
	/// not one of the last two picks, not the farthest. If none qualifies it falls back to index 0.
	/// For example, distances [30, 60, 80] with no recent picks return index 1. The result is
	/// recorded in the two-slot ring.
	/// </summary>
	public Transform getFarthestInvisiblePosition()
	{
		int farthestDestinationIndex =0;
		for(int i=0; i < enemyInVisiblePosList.Count; i++)
		{
			float distance = Vector3.Distance(enemyInVisiblePosList[i].transform.position,modeController.getActivePlayer().transform.position);
			
			//Will work but, need for other levels may occur, this is hard coded one
			
			if(distance>50 && !isItPreviousInvisiblePosition(enemyInVisiblePosList[i].transform))
			{
				farthestDestinationIndex = i;
				break;
			}
		}
		PreviousEnemyInvisible[lastEnemyInvisiblePosition] = enemyInVisiblePosList[farthestDestinationIndex].transform;
		lastEnemyInvisiblePosition ++;
		lastEnemyInvisiblePosition %= PreviousEnemyInvisible.Length;
		
		return enemyInVisiblePosList[farthestDestinationIndex].transform;
	}
	
	public bool isItPreviousInvisiblePosition(Transform destination)
	{
		for(int i=0;i<PreviousEnemyInvisible.Length;i++)
		{
			if(destination.Equals(PreviousEnemyInvisible[i]))
			{
				Debug.Log("isItPreviousInvisiblePosition True......");
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Candidates are EnemyDestination colliders within 80 units that are at least 10 units from
	/// the enemy. With none, it searches 160 units and returns the first one at least 10 away, then
	/// any EnemyDestination, then destinationPosList[0], and these fallbacks are not recorded.
	/// Otherwise it makes up to 2n-1 random draws for one not among the last four picks, so 3
	/// candidates allow 5 draws. If every draw repeats, it uses candidate 0.
	/// </summary>
	public Transform getEnemyDestination(EnemyController enemyController)
	{
		int enemyFromCloseDestinationIndex =0;
		//Get all the colliders within a range (near all destinations)
		List<GameObject> referenceDestinationGOs = new List<GameObject>();
		int planeLayer = 4;
		Collider[] colliders = Physics.OverlapSphere(enemyController.gameObject.transform.position, 80, planeLayer);
		int i=0;
		while (i < colliders.Length)
		{
			if (colliders[i].gameObject.GetComponent<EnemyDestination>())
			{
				float distance = Vector3.Distance(colliders[i].gameObject.transform.position,enemyController.gameObject.transform.position);
				if (distance >= 10.0f)
				{
					referenceDestinationGOs.Add(colliders[i].gameObject);
				}
			}
			i++;
		}
		if(referenceDestinationGOs.Count <= 0) //This is done in case enemies are getting Respawned before reaching any expected position
		{
			Collider[] widerColliders = Physics.OverlapSphere(enemyController.gameObject.transform.position, 80 * 2, planeLayer);
			i=0;
			while (i < widerColliders.Length)
			{
				if (widerColliders[i].gameObject.GetComponent<EnemyDestination>())
				{
					float distance = Vector3.Distance(widerColliders[i].gameObject.transform.position,enemyController.gameObject.transform.position);
					if (distance >= 10.0f)
					{
						return widerColliders[i].transform;
					}
				}
				i++;
			}
			i=0;
			while (i < widerColliders.Length)
			{
				if (widerColliders[i].gameObject.GetComponent<EnemyDestination>())
				{
					return widerColliders[i].transform;
				}
				i++;
			}
			return destinationPosList[0].transform;
		}
		bool foundFreshDestination = false;
		for(int index=1;index<referenceDestinationGOs.Count*2;index++)
		{
			int randomNumber = UnityEngine.Random.Range(0, referenceDestinationGOs.Count);
			if(!isItPreviousDestination(referenceDestinationGOs[randomNumber].transform))
			{
				enemyFromCloseDestinationIndex = randomNumber;
				foundFreshDestination = true;
				break;
			}
		}
		
		
		//Update previous destination references
		PreviousEnemyDestinations[lastEnemyDestinationPosition] = referenceDestinationGOs[enemyFromCloseDestinationIndex].transform;
		lastEnemyDestinationPosition++;
		lastEnemyDestinationPosition %= PreviousEnemyDestinations.Length;
		
		return referenceDestinationGOs[enemyFromCloseDestinationIndex].transform;
	}
}

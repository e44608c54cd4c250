/*
 * Maps the player's total XP onto an eleven-entry table of ranks, grants the rewards for each new
 * rank, and drives the level-up popup from the same component. Start fills the table and then
 * branches on the host object. On an object tagged LevelUpScreen it shows the stored rank and
 * animates its rewards, and an object named LevelManager persists across scene loads. IsLevelUp
 * changes and saves UserPrefs only when the rank changes, and it needs Start to have filled the
 * table first.
 */
using UnityEngine;
using System;
using GameManagerData;

public class LevelManager : MonoBehaviour {

	private Level[] levels = new Level[ 11 ];
	// Use this for initialization
	void Start () 
	{

		InititalizeLevels ();
		if ( gameObject.CompareTag( "LevelUpScreen" ) )
		{
			GameObject.Find( "titleLabel" ).GetComponent<UILabel>().text = UserPrefs.levelTitle.ToUpper();
			// levelNo is 1-based, so entry levelNo - 1 holds the cash and skulls granted on
			// reaching that rank.
			GameObject.Find( "lcashLabel" ).GetComponent<CounterAnimation>().StartCounter( levels[ UserPrefs.levelNo - 1 ].cash );
			GameObject.Find( "lcoinLabel" ).GetComponent<CounterAnimation>().StartCounter( levels[ UserPrefs.levelNo - 1 ].skulls );
		}
		else if(gameObject.name=="LevelManager")
		{
			DontDestroyOnLoad(this);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void InititalizeLevels()
	{
		levels[ 0 ] = new Level( "Novice", 0, 0, 0 );
		levels[ 1 ] = new Level( "Apprentice", 150, 250, 2 );
		levels[ 2 ] = new Level( "Shooter", 450, 250, 2 );
		levels[ 3 ] = new Level( "Killer", 750, 250, 2 );
		levels[ 4 ] = new Level( "Hunter", 1100, 250, 3 );
		levels[ 5 ] = new Level( "Sweeper", 1500, 250, 3 );
		levels[ 6 ] = new Level( "Mechanic", 2000, 250, 3 );
		levels[ 7 ] = new Level( "Sniper", 2500, 250, 5 );
		levels[ 8 ] = new Level( "Specialist", 3200, 250, 5 );
		levels[ 9 ] = new Level( "Guardian", 4000, 250, 5 );
		levels[ 10 ] = new Level( "Dumy", 65000, 250, 3 );
	}
	public bool IsLevelUp()
	{
		string title = UserPrefs.levelTitle;
		int no = UserPrefs.levelNo;

		// Only ten brackets are tested, and the last entry serves only as the upper bound of the
		// tenth. XP below levels[0].xp, or at or above levels[10].xp, leaves no equal to the
		// stored level, so the method returns false.
		for ( int i = 0; i < levels.Length - 1; i++ )
		{
			if ( UserPrefs.totalXp >= levels[ i ].xp && UserPrefs.totalXp < levels[ i + 1 ].xp )
			{
				title = levels[ i ].title;
				no = i + 1; 
				break;
			}
		}
		if ( UserPrefs.levelNo != no )
		{
			UserPrefs.levelNo = no;
			UserPrefs.levelTitle = title;
			// The rewards are those of the newly reached entry, and they are added once per change
			// of rank.
			UserPrefs.totalCash += levels[ no - 1 ].cash;
			UserPrefs.totalSkulls += levels[ no - 1 ].skulls;
			UserPrefs.Save();
			return true;
		}
		return false;
	}
	void OnClick()
	{
		// NGUI click handler; it acts only on the object named cancelBtn while the level-up state
		// is active, and restores whatever state preceded it.
		if ( SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELUP &&
		    gameObject.name == "cancelBtn" )
		{
			Destroy( GameObject.FindGameObjectWithTag( "LevelUpScreen" ) );
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND );
			SingeltonBase<GameManager>.Instance.SetCurrentGameState( SingeltonBase<GameManager>.Instance.GetPreviousGameState() );
		}
	}

}

/*
 * Drives the environment selection screen: it registers itself with MenuManager, turns its button
 * clicks into GameManager state changes, and decides which environments are open by comparing each
 * entry of UserPrefs.UnlockEnvLevelsCount with UserPrefs.totalLevelsPlayed, where -1 marks an
 * environment already opened. The static unlockEnvironment records a newly reached environment in
 * envUnlocked, and animateUnlockEnvironment later blinks that environment's lock. Data for the
 * unlock-all dialog is handed over through ParameterValues and getValues.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using System;

/*
 *	EnvironmentMenuManager Class controls the events related to Environments.
 * */
public class EnvironmentsMenuManager : IMenuManager
{
	/// <summary>
	/// Index of the environment opened by the last unlockEnvironment call, or -1 when none; index 0
	/// is never kept here.
	/// </summary>
	public static int envUnlocked = -1;

	public GameObject unlockAllBtn;

	public List<object> ParameterValues;

    public GameObject[] environments;

	/// <summary>
	/// When set before Start runs, Start opens the episode-unlock dialog; animateUnlockEnvironment
	/// clears it.
	/// </summary>
	public static bool isAnimate;

	// Use this for initialization
	void Start () {
		sendReferenceToMenuManager ();
		if (UserPrefs.isUnlockAll)
		{
			unlockAllBtn.SetActive(false);
		}

		if (isAnimate) 
		{
			StartCoroutine (unlockDialog ());
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/*
	 * For more information about MenuManager , goto MenuManager.cs
	 * This function will register the class to Menu manager using a enum Environment
	 * */
	void sendReferenceToMenuManager()
	{

		MenuManager.Instance.register (MenuManagerEnums.MenuManager.EnvironmentsMenuManager,this.gameObject);

	}

	/*
	 * For more information about IMenuManager , goto IMenuManager.cs
	 * This function will handle the events for Environments Screen.
	 * */
	public override void onClickFunction( ButtonNames.ButtonName btnName, GameObject btn )
	{
		switch( btnName )
		{
		case( ButtonNames.ButtonName.SELECT ):
			// The environment number is the last character of the button name minus one, so a name
			// ending in "3" selects index 2; only a single trailing digit is read.
			int envNo = int.Parse( btn.gameObject.name[btn.gameObject.name.Length - 1].ToString()) -1 ;

			// An environment is open once enough levels are played; for example a count of 10 with
			// 12 levels played gives -2 and opens it, and an entry of -1 passes for any
			// non-negative played count.
			if( UserPrefs.UnlockEnvLevelsCount[ envNo ] - UserPrefs.totalLevelsPlayed <= 0 || UserPrefs.isUnlockAll )
			{
				UserPrefs.currentEnvironmentNo = envNo;
				GameManager.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MISSIONSSCREEN ) ;
			}
			else
			{
				// Only filled here, so getValues returns null until a locked environment is
				// clicked.
				ParameterValues = new List<object>();
				ParameterValues.Add(environments);

				ParameterValues.Add(unlockAllBtn);

				GameManager.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCK_ALL_EPISODES ) ;
			}
			break;
		case( ButtonNames.ButtonName.HOME ):
			GameManager.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU ) ;
			break;
		case(ButtonNames.ButtonName.STORE):
			GameManager.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE ) ;
			break;
		case(ButtonNames.ButtonName.GET):
			UnityAdsHelper.isRewardedAd = true;
			UnityAdsHelper.ShowAd( "rewardedVideo" ) ;
			break;
		case(ButtonNames.ButtonName.RESTORE):
			GameManager.Instance.Restore();
			break;
		case(ButtonNames.ButtonName.ADDCASH):
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND ,GameManager.GameState.BANKSCREEN);
			break;
		case(ButtonNames.ButtonName.BUY_ALL_EPISODES):
					GameManager.Instance.PurchasePackage(7);
					GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
					// The environments are opened only if isUnlockAll is already set by the time
					// PurchasePackage returns.
					if(UserPrefs.isUnlockAll)
					{
						for (int i =0; i< environments.Length ; i ++)
						{
							UserPrefs.UnlockEnvLevelsCount[i] = -1;
							environments[i].GetComponent<EnvironmentInfo>().setStatus();
						}
						unlockAllBtn.SetActive(false);
					}
			break;
		}
	}

	/*
	 * This function will check if any environment is unlocked or not.
	 * */
	public static bool unlockEnvironment()
	{
		bool unlocked = false;
		for (int i=0; i< UserPrefs.totalEnvironments; i++) 
		{
			// Needs the played count to match exactly, so an entry already below the played total
			// is not picked up here; with counts {0, 5, 10} and 5 levels played, index 1 matches.
			if( ( UserPrefs.UnlockEnvLevelsCount[ i ] - UserPrefs.totalLevelsPlayed ) == 0 && (UserPrefs.UnlockEnvLevelsCount[ i ] != -1)) 
			{
				envUnlocked = i;
				UserPrefs.UnlockEnvLevelsCount[ i ] = -1;
				unlocked = true;
				break;
			} 
		}

		// The first environment is still marked -1 but is not reported.
		if (unlocked && envUnlocked != 0) 
		{
			return true;
		}
		else 
		{
			envUnlocked = -1;
			return false;
		}
	}

	/*
	 * This function will animate the lock sprite.
	 * */
	IEnumerator animate( GameObject lockSprite)
	{
		// Four blinks of half a second on and half a second off take four seconds and leave the
		// lock hidden.
		for (int i = 0; i < 4; i++) 
		{
			lockSprite.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			lockSprite.SetActive(false);
			yield return new WaitForSeconds(0.5f);
		}
	}

	IEnumerator unlockDialog()
	{
		yield return new WaitForSeconds (0.3f);

		GameManager.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCK_EPISODE ) ;
	}

	public void animateUnlockEnvironment()
	{
		if (envUnlocked >=1 && envUnlocked< environments.Length && !UserPrefs.isUnlockAll) {
			isAnimate = false;
			Transform lockTransform = environments [envUnlocked].transform.FindChild ("lock");
			StartCoroutine (animate (lockTransform.gameObject));
		}
	}

	/*
	 * This function will return any parameter values associated with any button.
	 * */
	public List<object> getValues()
	{
		return ParameterValues;
	}
}

using UnityEngine;
using Opsive.ThirdPersonController;
using System.Collections;
using System.Collections.Generic;
/*
 * 	This calss controls the health related events
 * */
public class HealthManager : MonoBehaviour 
{

	public float health ;
	public float MAX_HEALTH_VALUE = 100; 

	private float shieldfactor = 1;
	private float shieldDamage;

	private bool medicalKitTutorialShown = false;
	private bool isReviveShown = false;

	private bool isHealthWarningShown = false;

	void Start () 
	{
		// Sits on the player, whose health announces each new amount.
		EventHandler.RegisterEvent<float>(gameObject, "OnHealthAmountChange", subtractHealth);
		medicalKitTutorialShown = false;
		isReviveShown = false;
		// Each start resets the saved health to 100 and clears the per-life flags, so the revive
		// can be offered once again.
		UserPrefs.health =UserPrefs.MAX_HEALTH_VALUE;
		UserPrefs.Save ();
		isHealthWarningShown = false;
	}
	IEnumerator WaitForDeadEffect()
	{
		// WaitForSeconds uses scaled time, so at the 0.6 time scale set on death this takes about
		// 1.7 real seconds.
		yield return new WaitForSeconds(1);
		Time.timeScale = 1f;
		Time.fixedDeltaTime *= Time.timeScale;
		GameManager.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
        GameManager.Instance.SetCurrentGameState(GameManager.GameState.REVIVE);
		MenuManager.Instance.showMissionEnd();
	}

	/*
	 * This function returns true if sheild is active.
	 * */
	public bool isSheildActive()
	{
		// Both a nonzero shield level and the enable flag are required.
		if(PlayerDataController.Instance.playerData.PlayerSheildLevel !=0 && PlayerDataController.Instance.playerData.PlayerShieldEnable)
			return true;

		return false;
	}

	/*
	 * This function is used to subtract health when the player is hit by the enemy.
	 * */
	public void subtractHealth( float currenthealth )
	{
		// Without an active shield, the argument is the new health value, not a damage amount.
		if(PlayerDataController.Instance.playerData.PlayerSheildLevel ==0 || !PlayerDataController.Instance.playerData.PlayerShieldEnable)
		{
				health = currenthealth ;

				// The field may go negative, but the saved value is clamped at 0.
				UserPrefs.health = health < 0 ? 0 : health;
				MenuManager.Instance.setHealthBar(currenthealth);

				// Mission 7 teaches the med-kit once, the first time a hit leaves the player alive at
				// the HUD's low-health mark.
				if (UserPrefs.currentMissionNo == 7 && !medicalKitTutorialShown && health > 0 && health <= 25)
				{
					medicalKitTutorialShown = true;
					MenuManager.Instance.MedicalKitTutorial(true);
				}

				bool reviveStarted = false;

				// Setting isStoryModeActive and isReviveShown below stops a second death from
				// entering this block again. Gold must be strictly above goldToRevive.
				if (health <=0  && !ModeController.isStoryModeActive && !GameManager.isGameOver )
				{

		        if( UnityAdsHelper.IsReady( "rewardedVideo" ) || PlayerDataController.Instance.playerData.getPlayerGold() > Constants.goldToRevive )
						{
		                    if ( !isReviveShown)
		                    {
		                        ModeController.isStoryModeActive = true;
		                        isReviveShown = true;
		                        MissionManager.LastBullet = true;
		                        Time.timeScale = 0.6f;
		                        StartCoroutine(WaitForDeadEffect());
								GameManager.Instance.ChangeState(GameManager.SoundState.PLAYERDEATHSOUND);
								reviveStarted = true;
		                    }
						}
				}

			// isGameOver makes the level end run only once.
			if (!reviveStarted && health <= 0 && !GameManager.isGameOver) 
			{
				MenuManager.Instance.levelEnd();
				GameManager.isGameOver = true;
				UserPrefs.slowMoUse = false;
				GameManager.Instance.ChangeState(GameManager.SoundState.PLAYERDEATHSOUND);
			}
		
				UserPrefs.Save ();
		}
		else if (currenthealth < health)
		{
			// With a shield, every hit costs exactly shieldfactor, and health is untouched: the
			// character's health goes back to what it was (announced again, which changes nothing).
			GetComponent<Health>().SetHealthAmount(health);
			PlayerDataController.Instance.playerData.PlayerSheildValue -= shieldfactor;
			UserPrefs.Save ();
			if(PlayerDataController.Instance.playerData.PlayerSheildValue <= 0 )
			{
				PlayerDataController.Instance.playerData.PlayerShieldEnable = false;
				MenuManager.Instance.setShieldSprite();
				PlayerDataController.Instance.Save();
			}
			else
				MenuManager.Instance.setShieldSprite();

		}

	}

	/*
	 * This function is used to subtract the shield factor, relative to the current value, from the shield.
	 * */
	public void SubtractShield()
	{
		// The drain grows as the shield shrinks. With a value of 4, it drops to 3.75.
		PlayerDataController.Instance.playerData.PlayerSheildValue -= shieldfactor /  PlayerDataController.Instance.playerData.PlayerSheildValue;
		UserPrefs.Save ();
		if(PlayerDataController.Instance.playerData.PlayerShieldEnable&& PlayerDataController.Instance.playerData.PlayerSheildValue <= 0 )
		{
			MenuManager.Instance.setShieldSprite();
			// Setting the level to 0 makes isSheildActive return false.
			PlayerDataController.Instance.playerData.PlayerSheildLevel = 0;
			PlayerDataController.Instance.playerData.PlayerSheildValue = 0;
			PlayerDataController.Instance.Save();
		}
		else
			MenuManager.Instance.setShieldSprite();

	}


	/*
	 * This function is used to use up the shield value.
	 * */
	public void UseShield()
	{
		if( PlayerDataController.Instance.playerData.PlayerSheildValue >= 0 )
		{
			// With shieldfactor at 1, this takes the shield value to 0.
			PlayerDataController.Instance.playerData.PlayerSheildValue -= PlayerDataController.Instance.playerData.PlayerSheildValue * shieldfactor;
			PlayerDataController.Instance.Save ();
			MenuManager.Instance.setShieldSprite();
		}
	}
}

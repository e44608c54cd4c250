/*
 * Drives a Unity HUD for a shooting mission: it shows and hides controls, updates the ammo, kill
 * and health readouts, plays blood and scratch hit effects, and switches cameras and player input.
 * Awake publishes the component as the static instance and registers its GameObject with the
 * MenuManager singleton. Start then sets which buttons show for the current mission and draws the
 * shield and med-kit readouts. It also records the health bar's full height and builds the
 * per-dinosaur kill counters from MissionManager.mission. After that, gameplay code calls the
 * public methods, and button presses arrive through onClickFunction. Several delayed steps use
 * Invoke with a method name as a string, so renaming hideText, HideObjectiveComplete,
 * WaitForDeadEffect, enableEnemy or activateEnemiesAfterRevive stops them from running, with no
 * compile error.
 */
using UnityEngine;
using Opsive.ThirdPersonController;
using System.Collections;

public class HudMenuManager :IMenuManager
{
    /// <summary>
    /// Kill counts for the current mission's target dinosaurs. The index matches DinoNames and
    /// Targets, and the array holds one or two entries. It stays null until setenemyCountText runs
    /// in Start, so UpdateEnemyCountText_ and getObjectiveText depend on Start having run.
    /// </summary>
    int[] targetsCount;
	
	public GameObject dinoName1,dinoName2;
	
	public GameObject target1,target2;

	public GameObject infoPanel;
	public UILabel dinoNameLabel;
    public UILabel dinoTypeLabel;
    public UILabel dinoWeightLabel;
	
	public GameObject skipBtn;
	
	public GameObject target;
    public GameObject crouchBtn;
    public GameObject fireBtn;
    public GameObject fireToggle;
	
	public bool isDown = false;
    public UILabel bulletsLabel;
    public GameObject headShot;
    public UILabel headShotsLabel;
        public UILabel instructionLabel;
    public UISprite binoCularSprite;
    public GameObject healthKitButton;
    public GameObject healthKitTutorialDialogue;
    public UISprite healthSprite;
    public UISprite healthKit;
    public UILabel healthKitLabel;
    public UILabel healthKitConsumptionLabel;
    /// <summary>
    /// Set by showMedicalKitTutorial and reset in Start. RefillHealth reads it in mission 7 to
    /// close the tutorial after a kit is used.
    /// </summary>
    bool medicalKitTutorialShown;
    /// <summary>
    /// The health bar's y scale as laid out in the scene, taken as full health. setHealthBar scales
    /// against it, so it must be read before the bar is first shrunk.
    /// </summary>
    float healthSpriteScale;

    //objective
    public GameObject objectiveComplete;
    public GameObject objectiveTickMark;
    public UILabel objectiveCompleteLabel;
    public UILabel objectiveCompleteLabelNoTick;
    //blood
    float previousHitTime = 0;

    public GameObject leftBlood, rightBlood, topBlood, bottomBlood;
    UISprite playerBloodSprite;
    
    public GameObject leftSratch, rightSratch ,doubleSratch;
    /// <summary>
    /// Local x positions; setPosition chooses one of them for a scratch from the hit angle.
    /// </summary>
    public float leftScratchPos, rightScratchPos, centreScratchPos;
    //sheild
    public  UISprite sheildSprite;
    public UILabel SheildLabel;
        //reload
    public GameObject reloadButton;
    public GameObject timerForFlashBack;
    
    //Action
    public GameObject actionButton;

    public UILabel enemiesLabel;

	public GameObject triggerStatus;

    public GameObject joyStick;
    public UILabel radius;
    public UILabel timeToFollow;
    //tutorials
    public GameObject moveTutorial, lookAroundTutorial;
    public GameObject distanceMeter;
    public TriggerSuccessFailureController triggerSuccessFailureController;
    float startingX;
    float time = 0;
    float bloodTime = 0;
    public GameObject IndicatorLeftBlood;
    public GameObject IndicatorRightBlood;
    public GameObject IndicatorTopBlood;
    public GameObject IndicatorTopLeftBlood;
    public GameObject IndicatorTopRightBlood;
    public GameObject IndicatorBottomBlood;
    public GameObject IndicatorBottomLeftBlood;
    public GameObject IndicatorBottomRightBlood;
    public RadarController radarController;
    public UILabel objectiveButtonLabel;
    public Camera mainHUDCamera;
    public Camera objectiveCamera;
    public Camera radarCamera;
    public UFPSControllerReferenceTaker ufpsRefrenceTaker;
    public UILabel comboKillLabel;
    [HideInInspector]
    public bool isLoading;
    /// <summary>
    /// Assigned in Awake, so with more than one HUD in a scene the last one to wake is the one
    /// other code reaches.
    /// </summary>
    public static HudMenuManager instance;
   

	/// <summary>
	/// Runs before any Start in the same load, so other scripts can use instance and the
	/// MenuManager registration in their own Start. ShowHideAimTarget later reads the GUITexture of
	/// the object tagged "Target" found here.
	/// </summary>
	void Awake(){
		instance = this;
		target = GameObject.FindGameObjectWithTag("Target");
		sendReferenceToMenuManager();
	}
	
	void Start () {		
		startingX = infoPanel.transform.localPosition.x;
		
		// The first mission in the DUST_DAY environment hides the skip, crouch, fire-toggle,
		// joystick and fire controls, and mission 2 hides only the joystick. The environment is
		// compared with the enum's GetHashCode, which for an int-backed enum is its integer value.
		if( UserPrefs.currentMissionNo == 1 && UserPrefs.currentEnvironmentNo == MissionControler.ENVIRONMNET_ID.DUST_DAY.GetHashCode() ){
			skipBtn.SetActive(false);
			crouchBtn.SetActive(false);
			fireToggle.SetActive(false);
            joyStick.SetActive(false);
            fireBtn.SetActive(false);
		}
        else if (UserPrefs.currentMissionNo == 2) {
            joyStick.SetActive(false);    
        }
        // The distance meter appears only from mission 4 on.
        if (UserPrefs.currentMissionNo <= 3)
        {
            distanceMeter.SetActive(false);
        }
				
		healthSpriteScale = healthSprite.transform.localScale.y;
		medicalKitTutorialShown = false;
        // Clears any text the label already holds in the scene, so the first showText starts from
        // an empty label.
        if (!instructionLabel.text.Equals(string.Empty))
        {
            instructionLabel.text = string.Empty;
        }
        setHealthKitLabel();
        // The shield readout has two looks. With no shield, the sprite is forced to a 40 by 47
        // scale and switched to the inactive sprite, and the label is hidden. Otherwise the active
        // sprite is shown at pixel size and the value is rounded, so 37.6 shows as "38".
        // setShieldSprite repeats this but also treats negative values as no shield.
        if (sheildValue == 0)
        {
		    sheildSprite.transform.localScale = new Vector3(40f,47f,1F);
		    sheildSprite.spriteName = "shield-deactive";
            SheildLabel.enabled=false;
        }
        else {
            SheildLabel.enabled=true;
            sheildSprite.spriteName = "shield-active";
            sheildSprite.MakePixelPerfect();
            SheildLabel.GetComponent<UILabel>().text = Mathf.Round(sheildValue) + string.Empty;
		    
        }
		healthSpriteScale = healthSprite.transform.localScale.y;
		
		refreshValues();
        // The equipped radar is activated in every mission except the first.
        if (UserPrefs.currentMissionNo != 1)
        {
            radarController.ActiveEquipedRadar();
        }
        
		// Needs UserPrefs.currentMissionNo to be at least 1, because the mission table is read at
		// currentMissionNo - 1.
		setenemyCountText();
	}
	
	public void showenemyInfo(EnemyController enemyController, float time){
	}

	void closeInfoPanel(){
		// Slides the panel off to local x -500 over half a second. ignoretimescale keeps it moving
		// while Time.timeScale is 0.
		iTween.MoveTo(infoPanel, iTween.Hash("x",-500f, "time", 0.5f, "ignoretimescale", true, "islocal", true));
	}
	
	void setenemyCountText(){
        // With two target names, both counter rows are shown and the first row is moved to local y
        // -4. With one name, only the first row is filled and the second stays as it is in the
        // scene. Targets are strings, so Targets of "3" and "1" give the labels "0 / 3" and "0 /
        // 1".
        if ( MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames.Length == 2  ){


            targetsCount = new int[2];
            dinoName2.SetActive(true);
            target2.SetActive(true);

            targetsCount[0] = 0;
            targetsCount[1] = 0;
            dinoName1.transform.localPosition = new Vector3(dinoName1.transform.localPosition.x, -4, dinoName1.transform.localPosition.z);
            target1.transform.localPosition = new Vector3(	target1.transform.localPosition.x, -4, target1.transform.localPosition.z);

			dinoName1.GetComponent<UILabel>().text = MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[0] + ":";
			target1.GetComponent<UILabel>().text = "0 / " + MissionManager.mission[UserPrefs.currentMissionNo-1].Targets[0];
			
			dinoName2.GetComponent<UILabel>().text = MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[1] + ":";
			target2.GetComponent<UILabel>().text = "0 / " + MissionManager.mission[UserPrefs.currentMissionNo-1].Targets[1];
		
		}else{
           
            targetsCount = new int[1];
            targetsCount[0] = 0;
			dinoName1.GetComponent<UILabel>().text = MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[0] + ":";
			target1.GetComponent<UILabel>().text = "0 / " + MissionManager.mission[UserPrefs.currentMissionNo-1].Targets[0];
			
		}
	}
	
    public void toggleBinocolar()
    {
        // The radar controller flips its own binocular mode and returns the new state. While that
        // state is true, the fire and reload buttons and the aim target are hidden.
        bool isBinocularActive = radarController.toggleBinocolar();
        ActivateBinocularModeButton(isBinocularActive);
    }
    void disAbleTutorial()
    {
        moveTutorial.SetActive(false);
        lookAroundTutorial.SetActive(false);
        
    }
    void refreshValues() {
    }
    void sendReferenceToMenuManager() {
		// Registers under the HudMenuManager key, through which MenuManager looks up this HUD
		// object.
		SingeltonBase <MenuManager>.Instance.register(MenuManagerEnums.MenuManager.HudMenuManager,this.gameObject);
	}
	
    /// <summary>
    /// Handles the HUD buttons. PAUSE works only from the GAMEPLAY state, so pressing it while
    /// already paused does nothing here. ACTION goes to performAction. The radius and follow
    /// buttons only call refreshValues. The reload, binocular, skip, fire and crouch cases do
    /// nothing in this method.
    /// </summary>
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
		switch(btnName){

		case ButtonNames.ButtonName.PAUSE:

			if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
			{
				SingeltonBase <GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.PAUSED);
			}
			break;
        case ButtonNames.ButtonName.HEALTHKIT:
            PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
            // Either condition is enough. A player with no kits but cash at least equal to one
            // kit's price still gets the purchase screen.
            if (playerData.getPlayerCash() >= Constants.medicalKitSinglePrice || playerData.getPlayerMedKits() > 0)
            {
                // The prefab is loaded from a Resources folder by path and instantiated with no
                // parent.
                Object.Instantiate(Resources.Load("Menus_/MedicalKitScreen"));
            }
            else {
                // The message is cleared three seconds later through the scaled-time Invoke in
                // HideInstructionLabelText.
                showText("No Cash available to buy Med-Kit");
                HideInstructionLabelText(3f);
            
            }
            break;

        case ButtonNames.ButtonName.RELOAD:
			break;

        case ButtonNames.ButtonName.ACTION:
				performAction();
			break;
        case ButtonNames.ButtonName.BINOCOLAR:
			break;
        case ButtonNames.ButtonName.SKIP:
			break;
        case ButtonNames.ButtonName.FIRE:
			break;
        case ButtonNames.ButtonName.CROUCH:
			break;
        case ButtonNames.ButtonName.RADIUS_UP:
                refreshValues();
			break;
		
        case ButtonNames.ButtonName.RADIUS_DOWN:
                refreshValues();
			break;
		
        case ButtonNames.ButtonName.E_FOLLOW_UP:
                refreshValues();
			break;
		
        case ButtonNames.ButtonName.E_FOLLOW_DOWN:
                refreshValues();
			break;
		}
    }
    public void toggleObjectiveCamera(bool showObjectiveCamera, string text)
    {
        // Showing the objective camera turns off the HUD and radar camera objects and disables
        // player input. Passing false restores both. The button label takes the given text either
        // way.
        mainHUDCamera.gameObject.SetActive(!showObjectiveCamera);
        radarCamera.gameObject.SetActive(!showObjectiveCamera);
        objectiveCamera.gameObject.SetActive(showObjectiveCamera);
        objectiveButtonLabel.text = text;
        
        if (showObjectiveCamera)
        {
            DisablePlayerControls(true);
        }
        else
        {
            enablePlayerControles();
        }
    }

    public void toggleBinacularCamera(bool showBinacular)
    {
        // Unlike toggleObjectiveCamera, this sets the cameras' enabled flags rather than
        // activating or deactivating their objects, and it always turns the objective camera off.
        // The toggleBinocolar call flips the radar's mode whatever showBinacular is.
        mainHUDCamera.enabled = !showBinacular;
        radarCamera.enabled = showBinacular;
        objectiveCamera.enabled = false;
        toggleBinocolar();
    }
	
	
	IEnumerator UpdateBulletsText(){
        // Waits the current weapon's reload time, then shows a full magazine, so a capacity of 30
        // reads "30/30". The weapon is read again after the wait, so a weapon swapped in during
        // the wait supplies the capacity.
        yield return new WaitForSeconds(WeaponController.currentWeapon.ReloadSpeed);
        
        bulletsLabel.text = WeaponController.currentWeapon.AmmoCapacity + "/"+ WeaponController.currentWeapon.AmmoCapacity;
		
		
	}

    public void UpdateEnemyCountText_(EnemyEnums.Name name, bool isKilled)
    {
        // The total line shows kill points against the points needed. This method and
        // UpdateEnemyCountText write the same label, and whichever runs last sets what it shows.
        enemiesLabel.text = MissionManager.currentMission.enemyKilledPoints + " / " + MissionManager.currentMission.TotalEnemiesPointsToKill;
        // A kill counts toward the first target name while that counter is below its target. If
        // the name matches the first target but that counter is already full, the else branch
        // runs, and it adds to the second counter only if the name also matches the second target.
        // With Targets[0] at "3", the first counter goes 1, 2, 3 and then stays at 3. int.Parse
        // throws if a target string is not a whole number.
        if (isKilled && name == MissionManager.mission[UserPrefs.currentMissionNo - 1].DinoNames[0] && targetsCount[0] != int.Parse(MissionManager.mission[UserPrefs.currentMissionNo - 1].Targets[0]))
        {
            targetsCount[0] = targetsCount[0] + 1;
            target1.GetComponent<UILabel>().text = targetsCount[0] + " / " + MissionManager.mission[UserPrefs.currentMissionNo - 1].Targets[0];
        }
        else if (isKilled && targetsCount.Length > 1 && name == MissionManager.mission[UserPrefs.currentMissionNo - 1].DinoNames[1] && targetsCount[1] != int.Parse(MissionManager.mission[UserPrefs.currentMissionNo - 1].Targets[1]))
        {
            targetsCount[1] = targetsCount[1] + 1;
            target2.GetComponent<UILabel>().text = targetsCount[1] + " / " + MissionManager.mission[UserPrefs.currentMissionNo - 1].Targets[1];
        }
        
    }
    public void UpdateEnemyCountText()
    {
        // Same label as UpdateEnemyCountText_, but this one counts kills instead of kill points.
        enemiesLabel.text = MissionManager.currentMission.enemyKilled + " / " + MissionManager.currentMission.TotalEnemiesToKill;
               
    }

    public void UpdateBulletCountText(int totalBullets, int remainingBullets)
    {
        // Remaining ammo comes first, so (30, 12) shows "12/30".
        bulletsLabel.text = remainingBullets + "/" + totalBullets;
    }
    

	
    public void displayDeathSprite()
    {
        // The death effect fades in all four screen edges with the fade component's default
        // settings.
        topBlood.GetComponent<FadeInFadeOut>().Activate();
        bottomBlood.GetComponent<FadeInFadeOut>().Activate();
        leftBlood.GetComponent<FadeInFadeOut>().Activate();
        rightBlood.GetComponent<FadeInFadeOut>().Activate();
    }
    public void deactivateBloodSprites()
    {
        // Deactivates the edge objects outright instead of fading them out.
        topBlood.SetActive(false);
        leftBlood.SetActive(false);
        rightBlood.SetActive(false);
        bottomBlood.SetActive(false);
    }


    public void displayDamageSprite(BloodSpritesEnum.BloodSprites side, float value)
    {
        // The value goes to FadeInFadeOut.Activate. A side not handled here shows nothing.
        if (side == BloodSpritesEnum.BloodSprites.TOP)
        {
            topBlood.GetComponent<FadeInFadeOut>().Activate(value);
        }
        else if (side == BloodSpritesEnum.BloodSprites.BOTTOM)
        {
            bottomBlood.GetComponent<FadeInFadeOut>().Activate(value);
        }
        else if (side == BloodSpritesEnum.BloodSprites.RIGHT)
        {
            rightBlood.GetComponent<FadeInFadeOut>().Activate(value);
        }
        else if (side == BloodSpritesEnum.BloodSprites.LEFT)
        {
            leftBlood.GetComponent<FadeInFadeOut>().Activate(value);
        }
    }

    public void showTriggerStatusDialog() {
        triggerStatus.SetActive(true);
    }
	
	public void HideTriggerStatusDialog() {
		triggerStatus.SetActive(false);
	}
	

    public void displayHealthKitConsumption(int healthKitNo)
    {
        // The kit icon fades every time. The "- $ price" cost line appears only when healthKitNo
        // is 0.
        healthKit.GetComponent<FadeOut>().Activate();
        if (healthKitNo == 0)
        {
            healthKitConsumptionLabel.text = "- $ " + Constants.medicalKitSinglePrice;
            healthKitConsumptionLabel.GetComponent<FadeOut>().Activate();
        }
    
    }
    public void ActivateBinocularModeButton(bool value)
    {
        // Binocular mode hides fire, reload and the aim target, and leaving it shows them again.
        fireBtn.SetActive(!value);
        reloadButton.SetActive(!value);
        ShowHideAimTarget(!value);
    }
    
    public void ShowHideFlashBackTimer(bool value)
    {
        timerForFlashBack.SetActive(value);
    }

    public void showText(string text)
    {
        // Skips the write when the label reference is missing. hideText does not make this check.
        if (instructionLabel)
        {
            instructionLabel.text = text;
        }
    }

    public void HideInstructionLabelText(float time)
    {
        // Invoke uses scaled time, so while Time.timeScale is 0 the clear waits until time runs
        // again. Each call queues its own clear, so an earlier pending clear can wipe a newer
        // message.
        Invoke("hideText", time);
    }
    private void hideText()
    {
        instructionLabel.text = string.Empty;
    }
    public void ShowObjectiveComplete(string textToShow, bool isShowTickmark)
    {
        // An empty string is ignored entirely. The tick flag decides which of the two labels is
        // enabled and gets the text, and the banner hides itself after 4 seconds.
        if (!textToShow.Equals(string.Empty))
        {
            objectiveTickMark.SetActive(isShowTickmark);
            objectiveComplete.SetActive(true);
            objectiveCompleteLabelNoTick.enabled = !isShowTickmark;
            objectiveCompleteLabel.enabled = isShowTickmark;
            if (isShowTickmark)
            {
                objectiveCompleteLabel.text = textToShow;
            }
            else
            {
                objectiveCompleteLabelNoTick.text = textToShow;
            }
            Invoke("HideObjectiveComplete", 4f);
        }
    }
    public void HideObjectiveComplete()
    {
        objectiveComplete.SetActive(false);
        // Only the tick label's text is cleared here. The no-tick label keeps its text until the
        // next banner.
        objectiveCompleteLabel.text = string.Empty;
    }
	
    public void ShowHideAimTarget(bool state) {
        // Does nothing if the Target object has no GUITexture.
        GUITexture aimTargetScript = this.target.GetComponent<GUITexture>();
		if(aimTargetScript)
        	aimTargetScript.enabled = state;
    }
	
    public void ShowHeadShot()
    {
        headShot.SetActive(true);
        // The text rises from y -0.2 over 2.5 seconds. The panel's alpha is meant to fade from 1
        // to 0 over 5 seconds after a 1 second delay, through the updatePanelAlpha callback on
        // this object. DestroyHeadText deactivates the object after 2 seconds, when easeOutCubic
        // at 0.2 of the fade gives 1 - 0.8^3 ≈ 0.49 done, so alpha is about 0.51 at that point.
        iTween.MoveFrom(headShot, iTween.Hash("y", -0.2f, "time", 2.5));
        iTween.ValueTo(headShot, iTween.Hash(
                          "from", 1,
                          "to", 0,
                          "delay",1,
                          "time",5,
                          "onupdate", "updatePanelAlpha",
                          "easeType", "easeOutCubic", "onupdatetarget", gameObject));
        StartCoroutine(DestroyHeadText());
    }

    private void updatePanelAlpha(float alpha)
    {
        headShot.GetComponent<UIPanel>().alpha = alpha;
    }

    
    public void ActiveActionButton(TriggerSuccessFailureController triggerSuccessFailureController){
        // The controller is kept after performAction, so another ACTION press calls Success on the
        // same controller again.
        this.triggerSuccessFailureController = triggerSuccessFailureController;
        if (actionButton)
        {
            actionButton.SetActive(true);
        }
    }
    public void performAction() {
        if (triggerSuccessFailureController)
        {
            triggerSuccessFailureController.Success();
        }
        if (actionButton)
        {
            actionButton.SetActive(false);
        }
       
    }
    private IEnumerator DestroyHeadText()
    {
        yield return new WaitForSeconds(2);
       
        headShot.SetActive(false);
    }
    public void levelEnd()
    {
        // Disables the radar and the UI camera, records why the mission failed and marks the last
        // bullet. After a 1 second scaled-time delay it switches to the level-fail state and
        // freezes time. The delay is scheduled before Time.timeScale is set to 0, so it can still
        // fire.
        DisableControlsOnLevelEnd();
        MissionManager.setMissionFailedReason();
        MissionManager.LastBullet = true;
        Invoke("WaitForDeadEffect",1.0f);
    }

    private void WaitForDeadEffect()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND, GameManager.GameState.LEVELFAIL);
        Time.timeScale = 0.0f;
    }


    /// <summary>
    /// The armour left, where HealthManager keeps it; 0 while none is on.
    /// </summary>
    float sheildValue
    {
        get
        {
            PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
            // The shield counts only when its level is non-zero and it is enabled. Otherwise the
            // readout treats it as zero even if a stored value remains.
            return playerData.PlayerSheildLevel != 0 && playerData.PlayerShieldEnable ? playerData.PlayerSheildValue : 0;
        }
    }

    public void setShieldSprite() {

        if (sheildValue <= 0)
        {
            sheildSprite.transform.localScale = new Vector3(40f, 47f, 1F);
            sheildSprite.spriteName = "shield-deactive";
            SheildLabel.enabled = false;
        }

        else
        {
            SheildLabel.enabled = true;
            sheildSprite.spriteName = "shield-active";
            sheildSprite.MakePixelPerfect();
            SheildLabel.GetComponent<UILabel>().text = Mathf.Round(sheildValue) + string.Empty;

        }
    
    }
    public void setHealthSprite(float scale)
    {
        // Changes only the y scale, so the bar shrinks in height and keeps its width.
        healthSprite.transform.localScale = new Vector3(healthSprite.transform.localScale.x, scale, healthSprite.transform.localScale.z);
    }
    IEnumerator animateHealthKitConsumption(int healthKitNo)
    {
        yield return new WaitForSeconds(0.05f);
        displayHealthKitConsumption(healthKitNo);
    }
    public IEnumerator setBloodSprite()
    {
        // Unless the last-bullet state is set, the four edges flash every 2 seconds while
        // UserPrefs.health is 25 or less, and the loop ends once health rises above 25. The code
        // up to the first yield runs inside StartCoroutine. In RefillHealth, that means one flash
        // at the old health level, after which the loop exits on its next check.
        if (!SingeltonBase<MenuManager>.Instance.isLastbullet())
        {
            while (UserPrefs.health <= 25)
            {
                displayDamageSprite(BloodSpritesEnum.BloodSprites.TOP, 0.5f);
                displayDamageSprite(BloodSpritesEnum.BloodSprites.BOTTOM, 0.5f);
                displayDamageSprite(BloodSpritesEnum.BloodSprites.LEFT, 0.5f);
                displayDamageSprite(BloodSpritesEnum.BloodSprites.RIGHT, 0.5f);
                yield return new WaitForSeconds(2.0f);
            }
        }
    }
    IEnumerator LowHealthAnimation_(bool animateHealthBtn)
    {
        // Waits in one-second steps for as long as the button's child UISprite exists.
        if (animateHealthBtn)
        {
            UISprite healthBtn = healthKitButton.GetComponentInChildren <UISprite>();
            while (healthBtn != null)
            {
                yield return new WaitForSeconds(1.0f);
                if (healthBtn == null)
                    break;
                yield return new WaitForSeconds(1.0f);
                if (!animateHealthBtn)
                    break;
            }
        }
    }
    IEnumerator LowShieldAnimation(bool animateShieldSprite)
    {

        // Blinks the shield: active at pixel size for one second, then inactive at 40 by 47 for
        // one second, repeating until the sprite is destroyed.
        if (animateShieldSprite)
        {
            while (sheildSprite != null)
            {
                sheildSprite.spriteName = "shield-active";
                sheildSprite.MakePixelPerfect();
                yield return new WaitForSeconds(1.0f);
                if (sheildSprite == null)
                    break;
                sheildSprite.transform.localScale = new Vector3(40f, 47f, 1F);
                sheildSprite.spriteName = "shield-deactive";
                yield return new WaitForSeconds(1.0f);
                if (!animateShieldSprite)
                    break;
            }
        }
    }
    
    public void showMedicalKitTutorial()
    {
        // Makes sure the player has at least one kit for the tutorial, saving it and refreshing
        // the label. It then sets story mode and opens the tutorial screen, replacing the stored
        // dialogue reference.
        if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerMedKits() <=0) {
			SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerMedKits(1);
			SingeltonBase<PlayerDataController>.Instance.Save();
			setHealthKitLabel();
		}
		 ModeController.isStoryModeActive = true;
        medicalKitTutorialShown = true;
        healthKitTutorialDialogue = (GameObject)Object.Instantiate(Resources.Load("Menus_/TutorialMedicalKitScreen"));
    }
    public void hideMedicalKitTutorial()
    {
        // Story mode is cleared 1.5 seconds later in scaled time, through enableEnemy.
        Destroy(healthKitTutorialDialogue);
        Invoke("enableEnemy", 1.5f);
    }
    void enableEnemy()
    {
        ModeController.isStoryModeActive = false;
    }
    public void RefillHealth(int healthKitNo)
    {
        // Started before health changes; see setBloodSprite for how many flashes this gives.
        StartCoroutine(setBloodSprite());
        // A revive gives half of the maximum health and clears story mode after 0.4 seconds.
        // Anything else gives full health. The result is saved and then pushed into the player's
        // Health component, so the HUD and the damage logic start from the same value.
        if (MissionEndMenuManager.isRevivePlayer)
        {
            UserPrefs.health = UserPrefs.MAX_HEALTH_VALUE / 2;
            Invoke("activateEnemiesAfterRevive", 0.4f);
        }
        else {
            UserPrefs.health = UserPrefs.MAX_HEALTH_VALUE;
        }

        UserPrefs.Save();
        // The player's own health, the one enemy shots lower, takes the new amount.
        SingeltonBase<GameplayController>.Instance.player.GetComponent<Health>().SetHealthAmount(UserPrefs.health);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.REFILLENERGY);
        setHealthBar(UserPrefs.health);
        // The kit-used animation runs only when the refill is not a revive, delayed by 0.05
        // seconds.
        if (!MissionEndMenuManager.isRevivePlayer)
        {
            StartCoroutine(animateHealthKitConsumption(healthKitNo));
        }
        setHealthKitLabel();
        if (UserPrefs.currentMissionNo == 7 && medicalKitTutorialShown)
        {
            SingeltonBase<MenuManager>.Instance.MedicalKitTutorial(false);
        }
    }

    void setHealthKitLabel()
    {
        int kits = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerMedKits();
        // Shows the kit count, or "+" when the player has none left.
        healthKitLabel.GetComponent<UILabel>().text = kits > 0 ? kits.ToString() : "+";
    }

    void activateEnemiesAfterRevive()
    {
        ModeController.isStoryModeActive = false;
    }

    public void bloodAnimate()
    {
        displayDamageSprite(BloodSpritesEnum.BloodSprites.TOP, 0.5f);
        displayDamageSprite(BloodSpritesEnum.BloodSprites.BOTTOM, 0.5f);
        displayDamageSprite(BloodSpritesEnum.BloodSprites.LEFT, 0.5f);
        displayDamageSprite(BloodSpritesEnum.BloodSprites.RIGHT, 0.5f);
    }

    public void setHealthBar(float health)
    {

        // With health 40, a maximum of 100 and a full scale of 0.8, the height is 0.32. Negative
        // values are clamped to 0, but nothing caps values above the maximum.
        float heightOfHealth = (health / UserPrefs.MAX_HEALTH_VALUE) * healthSpriteScale;
        if (heightOfHealth < 0f)
        {
            heightOfHealth = 0f;
        }
        setHealthSprite(heightOfHealth);
    }
    public void deactivateSkipButton()
    {
        if (skipBtn)
        {
            skipBtn.SetActive(false);
        }
    }

    public void destroy()
    {
        // DestroyImmediate with allowDestroyingAssets set to true removes the HUD object in the
        // same frame.
        Object.DestroyImmediate(gameObject, true);
    }

    public void displayDamageIndicatorSprite(BloodSpritesEnum.BloodSprites side, float value)
    {
        
       
    }
    
    public void DisableControlsOnLevelEnd()
    {
        // The UI camera object is deactivated here rather than just having its Camera disabled.
        // FindWithTag only returns active objects, so enablePlayerControles afterwards cannot find
        // it to turn it back on.
        RadarNew radarScript = FindObjectOfType(typeof(RadarNew)) as RadarNew;
        if(radarScript)
            radarScript.enabled = false;
			
		GameObject UICam = GameObject.FindWithTag("UICamera");
		if(UICam)
		    UICam.SetActive(false);
    }
    public void ReleasePlayerTouches()
    {
    }
    public void DisablePlayerControls(bool isDisableCamera)
    {
        // Only the Camera component is disabled and its object stays active, so
        // enablePlayerControles can find it by tag again.
        GameObject UICam = GameObject.FindWithTag("UICamera");
        
        if (UICam)
        {
            UICam.GetComponent<Camera>().enabled = false;
        }
        RadarNew radarScript = FindObjectOfType(typeof(RadarNew)) as RadarNew;
        if(radarScript)
            radarScript.enabled = false;
        ShowHideAimTarget(false);
       
    }
    public void enablePlayerControles() {
        GameObject UICam = GameObject.FindWithTag("UICamera");
        
        if (UICam)
        {
            UICam.GetComponent<Camera>().enabled = true;
        }
        RadarNew radarScript = FindObjectOfType(typeof(RadarNew)) as RadarNew;
        if(radarScript)
            radarScript.enabled = true;
        ShowHideAimTarget(true);
    }
    public void enableJoyStick()
    {
        // Despite its name, this hides the joystick.
        joyStick.SetActive(false);
    }
    public void disableJoyStick()
    {
        // Shows the joystick only after mission 2, the missions in which Start does not hide it.
        if (UserPrefs.currentMissionNo > 2) {
            joyStick.SetActive(true);
        }
    }
    public int[] getObjectiveText() {
        
		// Returns the live array, so callers see later kills and any change they make alters the
		// HUD's own counts.
		return targetsCount;
	}
    public void showScratch(EnemyEnums.HitIndicatorType scratch, float angle)
    {
        // Limits scratches to one a second. Hits at 10.0, 10.5 and 11.2 seconds are shown, dropped
        // and shown.
        if (Time.time < previousHitTime + 1f)
        {
            return;
        }
        previousHitTime = Time.time;
        if (scratch == EnemyEnums.HitIndicatorType.RIGHT_SCRATCH)
        {

            setPosition(angle,rightSratch);
            rightSratch.GetComponent<FadeInFadeOut>().Activate(1, 0.04f);
        }
        else if (scratch == EnemyEnums.HitIndicatorType.LEFT_SCRATCH)
        {

            setPosition(angle, leftSratch);
            leftSratch.GetComponent<FadeInFadeOut>().Activate(1, 0.04f);
        }
        else if (scratch == EnemyEnums.HitIndicatorType.DOUBLE_SCRATCH)
        {
            // A double scratch uses fixed angles: 30 puts the right scratch at the right position,
            // and 90 puts the left scratch at the left one.
            setPosition(30, rightSratch);
            rightSratch.GetComponent<FadeInFadeOut>().Activate(1, 0.04f);
            setPosition(90,leftSratch);
            leftSratch.GetComponent <FadeInFadeOut>().Activate(1,0.04f);

        }
    }
    void setPosition(float angle, GameObject scratch)
    {
        // 0 to 60 degrees gives the right position, above 60 and below 120 or any negative angle
        // gives the left, and 120 or more gives the centre. For example 45 goes right, -10 goes
        // left and 150 goes centre. NaN matches no branch and leaves the scratch where it is.
        if (angle >= 0 && angle <=60)
        {
            scratch.transform.localPosition = new Vector3(rightScratchPos, scratch.transform.localPosition.y, scratch.transform.localPosition.z);
        }
        else if(angle > 60 && angle < 120 || angle < 0)
        {
            scratch.transform.localPosition = new Vector3(leftScratchPos, scratch.transform.localPosition.y, scratch.transform.localPosition.z);
        }
        else if(angle >= 120)
        {
            scratch.transform.localPosition = new Vector3(centreScratchPos,scratch.transform.localPosition.y,scratch.transform.localPosition.z);
        }
    }

    /// <summary>
    /// The back key in gameplay opens the pause menu, and in the pause menu resumes.
    /// </summary>
    public void showPause()
    {
        // Unlike the PAUSE button, any state other than PAUSED is switched to PAUSED here, not
        // just GAMEPLAY.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.PAUSED)
        {
            (FindObjectOfType(typeof(PauseMenuManager)) as PauseMenuManager).Resume();
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSED);
        }
    }

    /// <summary>
    /// The end screen of the state already set: LEVELCOMPLETE or REVIVE.
    /// </summary>
    public void showMissionEnd()
    {
        SingeltonBase<MenuManager>.Instance.InstantiateMenuScreen("MissionEndMenu");
    }

    public void Revive()
    {
        // Whether the player gets half or full health depends on
        // MissionEndMenuManager.isRevivePlayer, not on this argument.
        RefillHealth(1);
    }

    public void showHUD()
    {
        gameObject.SetActive(true);
        // Re-enables the UI camera, the radar and the aim target along with the HUD.
        enablePlayerControles();
    }

    public void deactiveHUD()
    {
        gameObject.SetActive(false);
    }

    public void setLoading(bool value)
    {
        isLoading = value;
    }

    public void setFireButton(bool value)
    {
        fireBtn.SetActive(value);
    }

    public void SetComboKill(int count)
    {
        comboKillLabel.text = "x" + count;
    }

    public void setBossHealthBar(float health, float maxHealth)
    {
        // The slider is hidden once health reaches 0 or below. Its value is the fraction left, so
        // 250 of 1000 gives 0.25. A maxHealth of 0 makes the float division give infinity or NaN.
        SingeltonBase<GameplayController>.Instance.enemyHealthSlider.gameObject.SetActive(health > 0);
        SingeltonBase<GameplayController>.Instance.enemyHealthSlider.value = health / maxHealth;
    }

    /// <summary>
    /// One wave left.
    /// </summary>
    public void showAlert()
    {
        showText("Final wave!");
        HideInstructionLabelText(3f);
    }

    /// <summary>
    /// A bazooka enemy is about to fire.
    /// </summary>
    public void Indication()
    {
        // Only the top indicator is flashed, using its default fade.
        IndicatorTopBlood.GetComponent<FadeInFadeOut>().Activate();
    }

    /// <summary>
    /// Warns of the grenade; the enemy's alert marker goes off when it has landed.
    /// </summary>
    public void ThrowGrenade(GameObject grenadeAlert)
    {
        showText("Grenade!");
        // Three seconds later the given marker is hidden and the instruction label is cleared,
        // even if other text has been shown since.
        StartCoroutine(hideGrenadeAlert(grenadeAlert));
    }

    IEnumerator hideGrenadeAlert(GameObject grenadeAlert)
    {
        yield return new WaitForSeconds(3f);
        grenadeAlert.SetActive(false);
        hideText();
    }

    /// <summary>
    /// Index 0 is the look-around tutorial and 1 the move tutorial, the order of their steps.
    /// </summary>
    public void enableTutorialObjectsByIndex(int index)
    {
        // Any index other than 0 or 1 throws IndexOutOfRangeException.
        GameObject[] tutorialObjects = { lookAroundTutorial, moveTutorial };
        tutorialObjects[index].SetActive(true);
    }

    public void enableCrossHair(bool value)
    {
        ufpsRefrenceTaker.crossHair.SetActive(value);
    }

    public void disableHudButtons()
    {
        setHudButtons(false);
    }

    public void enableAllTutorialControls()
    {
        setHudButtons(true);
        joyStick.SetActive(true);
    }

    void setHudButtons(bool value)
    {
        // The joystick is not one of these five controls, so enableAllTutorialControls shows it
        // separately.
        fireBtn.SetActive(value);
        reloadButton.SetActive(value);
        crouchBtn.SetActive(value);
        fireToggle.SetActive(value);
        healthKitButton.SetActive(value);
    }

    public void showTutorialInfoDialog(string text)
    {
        showText(text);
        // The text stays for 5 seconds, longer than the 3 seconds used for alerts.
        HideInstructionLabelText(5f);
    }

    public void enableAutoFireTutorial()
    {
        fireToggle.SetActive(true);
    }

    /// <summary>
    /// The door is open, so its action button goes.
    /// </summary>
    public void disableOpenDoorTutorial()
    {
        // Only the button is hidden. The controller kept by ActiveActionButton stays set.
        actionButton.SetActive(false);
    }
}

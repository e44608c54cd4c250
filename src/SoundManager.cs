/*
 * Routes game sound requests to three audio sources and keeps them in line with the player's sound
 * and music settings in UserPrefs. Callers first set a sound state on GameManager and then call
 * PlaySound, which reads that state and hands it to a private method; footstep states go through
 * PlayerSoundEffect, which takes the state as a parameter. Music plays on the AudioSource attached
 * to this object, one-shot effects and the looping ambulance clip on gamePlayEffectsSource, and
 * footsteps on playerAudioSource. Start applies the saved settings once, and Update re-applies the
 * music mute every frame.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : SingeltonBase<SoundManager> {

#region Clips and sources
    /// <summary>
    /// Read only by MenusSound; when false, that method leaves the music source's clip and playback
    /// unchanged.
    /// </summary>
    public bool isDualSound = true;
    public bool isOutDoor = false;
    public AudioClip vaultSound;
    public AudioClip headshotSound;
    public AudioClip levelFailSound;
    public AudioClip levelSuccessSound;
    public AudioClip buttonClickSound;
    public AudioClip popupsSound;
    public AudioClip menuBGSound;
    /// <summary>
    /// setGamePlaySound reads index 0 or 1, so night mode needs at least two entries;
    /// GamePlayBGSound picks any entry and GamePlaySound always takes the first.
    /// </summary>
    public AudioClip[] gamePlayBGSound;
    public AudioClip zombieHitSound;
    public AudioClip femaleZombieHitSound;
    /// <summary>
    /// ZombieDeathSound picks one entry at random, so the array must not be empty: Range(0, 0)
    /// returns 0 and indexing an empty array throws.
    /// </summary>
    public AudioClip[] enemyDeathSounds;
    public AudioClip shortGunReloadSound;
    public AudioClip civilianShoutSound;
    public AudioClip playerDeathSound;
    public AudioClip gunReloadSound;
    public AudioClip timerSound;
    /// <summary>
    /// letsDoThis picks an entry at random, so this array must hold at least one clip.
    /// </summary>
    public AudioClip[] MissionStartSounds;
    public AudioClip ambulanceSound;
    public AudioClip refillEnergy;
    public AudioClip alarmSound;
    public AudioClip levelUp;
    public AudioClip heartBeat;
    public AudioClip typeWriterShort;
    public AudioClip typeWriterLong;
    public AudioClip objectiveCompleteSound;
    public AudioClip doorOpenSound;
    public AudioClip explosionSound;
    public AudioClip sniperFireSound;
    public AudioClip rifleFireSound;
    public AudioClip glassBreakSound;
    public AudioClip missionSuccess;
    public AudioClip missionFail;
    public AudioClip enemyFireSound;
    public AudioClip enemyAssualtSound1;
    public AudioClip enemyAssualtSound2;
    public AudioClip bulletMissSound;
    
    bool isGamePlaySound = false;
    /// <summary>
    /// Set by AlarmSound and cleared by waitToCompleteAlarmSound after one clip length, so ALARM
    /// requests made while the alarm plays are ignored.
    /// </summary>
    bool isAlarmSoundPlaying = false;
    /// <summary>
    /// Carries nearly all effects as one-shots, but AmbulanceSound also gives it a looping clip,
    /// and several methods call Stop on it, which ends that loop.
    /// </summary>
    public AudioSource gamePlayEffectsSource;
    /// <summary>
    /// Holds the current footstep clip; PlayerSoundEffect swaps the clip, unmutes it, or mutes and
    /// stops it.
    /// </summary>
    public AudioSource playerAudioSource;

    public AudioClip playerWalk;
    public AudioClip playerSlowWalk;
    public AudioClip playerRun;
    public AudioClip BeepSound;
    public AudioClip lastEnemyHitSound, lastBulletHitSound;
    /// <summary>
    /// disableSounds deactivates this object, which takes its listener out of the scene.
    /// </summary>
    public GameObject mAudioListener;
    public AudioClip[] playerHitSound;
    public AudioClip CoinsPick;

#endregion
    /// <summary>
    /// Only the music source starts here, and it starts even when muted, so UnMuteMusic only has to
    /// clear the mute. The listener volume is global, so sound disabled silences every source,
    /// music included.
    /// </summary>
    void Start()
    {
        if (!UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.mute = true;
            playerAudioSource.mute = true;
        }
        if (!UserPrefs.isMusicEnabled)
        {
            this.GetComponent<AudioSource>().mute = true;
        }
        if (!this.GetComponent<AudioSource>().isPlaying)
        {
            this.GetComponent<AudioSource>().Play();
        }
        if (!UserPrefs.isSoundEnabled)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }

    /// <summary>
    /// The music check runs every frame, so anything that unmutes the music source while music is
    /// off is undone on the next frame.
    /// </summary>
    void Update()
    {
        if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE)
        {
            // Resets the pitch to normal after other code may have changed it during play.
            gamePlayEffectsSource.pitch = 1;
        }
        if (!UserPrefs.isMusicEnabled)
        {
            if (!this.GetComponent<AudioSource>().mute)
            {
                this.GetComponent<AudioSource>().mute = true;
            }
        }

    }

    /// <summary>
    /// Takes no parameter: the request is whatever GameManager's sound state holds now, so set the
    /// state first. A state without a case here, such as WALK or RUN, does nothing.
    /// </summary>
    public void PlaySound()
    {
        switch (GameManager.Instance.GetSoundState())
        {
            case GameManager.SoundState.POPUPSOUND:
                PopupsSound();
                break;
            case GameManager.SoundState.BUTTONCLICKSOUND:
                ButtonClickSound();
                break;
            case GameManager.SoundState.MAINMENU:
                MainMenuSound();
                break;
            case GameManager.SoundState.LEVELFAILSOUND:
                LevelFailSound();
                break;
            case GameManager.SoundState.LEVELSUCCESSSOUND:
                LevelSuccessSound();
                break;
            case GameManager.SoundState.MUTESOUND:
                MuteSound();
                break;
            case GameManager.SoundState.UNMUTESOUND:
                UnMuteSound();
                break;
            case GameManager.SoundState.LEVELLOADINGCOMPLETE:
                GamePlayBGSound();
                break;
            case GameManager.SoundState.ENEMYHITSOUND:
                ZombieHitSound();
                break;
            case GameManager.SoundState.SHOT_GUN_RELOAD_SOUND:
                gamePlayEffectsSource.PlayOneShot(shortGunReloadSound);
                break;
            case GameManager.SoundState.FEMALEZOMBIEHITSOUND:
                FemaleZombieHitSound();
                break;
            case GameManager.SoundState.ENEMYDEATHSOUND:
                ZombieDeathSound();
                break;
            case GameManager.SoundState.CIVILIANSHOUTSOUND:
                CivilianShoutSound();
                break;
            case GameManager.SoundState.GUNRELOADSOUND:
                GunReloadSound();
                break;
            case GameManager.SoundState.EXPLOSIONSOUND:
                ExplosionSound();
                break;
            case GameManager.SoundState.GLASS_BREAKING_SOUND:
                GlassBreakSound();
                break;
            case GameManager.SoundState.MUTEMUSIC:
                MuteMusic();
                break;
            case GameManager.SoundState.UNMUTEMUSIC:
                UnMuteMusic();
                break;
            case GameManager.SoundState.TIMEENDING:
                TimeEndSound();
                break;
            case GameManager.SoundState.LETSDOTHIS:
                letsDoThis();
                break;
            case GameManager.SoundState.AMBULANCESOUND:
                AmbulanceSound();
                break;
            case GameManager.SoundState.REFILLENERGY:
                RefillEnergy();
                break;
            case GameManager.SoundState.ALARM:
                AlarmSound();
                break;
           case GameManager.SoundState.GAMEPLAYSOUND:
                GamePlaySound();
                break;
            case GameManager.SoundState.LEVELUP:
                LevelUpSound();
                break;
            case GameManager.SoundState.SNIPERFIRESOUND:
                SniperFireSound();
                break;
            case GameManager.SoundState.RIFLEFIRESOUND:
                RifleFireSound();
                break;
            case GameManager.SoundState.ENEMYSNIPERFIRE:
                enemySniperFire();
                break;
            case GameManager.SoundState.ENEMYASSUALTFIRE1:
                enemyAssualtFire1();
                break;
            case GameManager.SoundState.LAST_ENEMY_DEATH_SOUND:
                playLastEnemyHitSound();
                break;
            case GameManager.SoundState.LAST_BULLET_HIT_SOUND:
                playLastBulletHitSound();
                break;
            case GameManager.SoundState.PLAYERDEATHSOUND:
                playPlayerDeathSound();
                break;
            case GameManager.SoundState.OBJECTIVE_COMPLETE:
                ObjectiveCompelet();
                break;
            case GameManager.SoundState.DOOR_OPEN:
                // Unity's bool conversion is false for an unassigned or destroyed source, so only
                // this case survives a missing effects source.
                if (gamePlayEffectsSource)
                {
                    gamePlayEffectsSource.PlayOneShot(doorOpenSound);
                }
                break;
            case GameManager.SoundState.HEARTBEAT:
                HeartBeat();
                break;
            case GameManager.SoundState.BEEP_SOUND:
                PlayBeepSound();
                break;
            case GameManager.SoundState.COINS_PICK:
                PlayCoinsPick();
                break;
            case GameManager.SoundState.TYPEWRITERLONG:
                TypeWriterLongSound();
                break;
            case GameManager.SoundState.TYPEWRITERSHORT:
                TypeWriterShortSound();
                break;
            case GameManager.SoundState.PLAYER_HIT:
                PlayerHitSoundPlay();
                break;
            case GameManager.SoundState.HEADSHOT:
                gamePlayEffectsSource.PlayOneShot(headshotSound);
                break;
            case GameManager.SoundState.VAULT:
                gamePlayEffectsSource.PlayOneShot(vaultSound);
                break;
            case GameManager.SoundState.MISSION_SUCCESS:
                playMissionSuccess();
                break;
            case GameManager.SoundState.MISSION_FAIL:
                playMissionFail();
                break;
        }
    }
    public void disableSounds()
    {
        mAudioListener.SetActive(false);
    }
    /// <summary>
    /// Night mode picks track 1, any other mode track 0; the music restarts from the start of that
    /// clip.
    /// </summary>
    public void setGamePlaySound(bool isNightMode)
    {
        int trackIndex = 0;
        if (isNightMode)
        {
            trackIndex = 1;
        }
        this.GetComponent<AudioSource>().clip = gamePlayBGSound[trackIndex];
        this.GetComponent<AudioSource>().Play();
    }

    void PlayerHitSoundPlay()
    {
        if (UserPrefs.isSoundEnabled)
        {
            // The int overload of Range excludes its maximum, so three clips give an index of 0, 1
            // or 2.
            int soundIndex = Random.Range(0, playerHitSound.Length);
            gamePlayEffectsSource.PlayOneShot(playerHitSound[soundIndex]);
        }
    }

    void PlayCoinsPick()
    {
        if (UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.PlayOneShot(CoinsPick);
        }
    }

    /// <summary>
    /// Each of SLOW_WALK, WALK and RUN sets its clip and unmutes, and calls Play only if the source
    /// is idle, so repeated calls with the same state don't restart the step sound. Any other
    /// state, or sound turned off, mutes and stops the source.
    /// </summary>
    public void PlayerSoundEffect(GameManager.SoundState state)
    {

        if (state == GameManager.SoundState.SLOW_WALK && UserPrefs.isSoundEnabled)
        {
            playerAudioSource.GetComponent<AudioSource>().clip = playerSlowWalk;
            playerAudioSource.mute = false;
            if (!playerAudioSource.GetComponent<AudioSource>().isPlaying)
            {
                playerAudioSource.GetComponent<AudioSource>().Play();
            }
        }
        else if (state == GameManager.SoundState.WALK && UserPrefs.isSoundEnabled)
        {
            playerAudioSource.GetComponent<AudioSource>().clip = playerWalk;
            playerAudioSource.mute = false;
            if (!playerAudioSource.GetComponent<AudioSource>().isPlaying)
            {
                playerAudioSource.GetComponent<AudioSource>().Play();
            }
        }
        else if (state == GameManager.SoundState.RUN && UserPrefs.isSoundEnabled)
        {
            playerAudioSource.GetComponent<AudioSource>().clip = playerRun;
            playerAudioSource.mute = false;
            if (!playerAudioSource.GetComponent<AudioSource>().isPlaying)
            {
                playerAudioSource.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            playerAudioSource.mute = true;
            if (playerAudioSource.GetComponent<AudioSource>().isPlaying)
            {
                playerAudioSource.GetComponent<AudioSource>().Stop();
            }
        }

    }


    /// <summary>
    /// Sound-enabled check is absent here; listener volume 0 set in Start still silences it.
    /// </summary>
    void enemySniperFire()
    {
        gamePlayEffectsSource.PlayOneShot(enemyFireSound);
    }

    /// <summary>
    /// getRandomNumber(4) yields 1 to 4, so about one call in four plays the bullet-miss clip
    /// instead of the assault fire clip.
    /// </summary>
    void enemyAssualtFire1()
    {
        if (UserPrefs.isSoundEnabled)
        {
            if (getRandomNumber(4) == 1)
            {
                gamePlayEffectsSource.PlayOneShot(bulletMissSound);
            }
            else
            {
                gamePlayEffectsSource.PlayOneShot(enemyAssualtSound1);
            }
        }
    }

    void playLastEnemyHitSound()
    {
        if (UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.PlayOneShot(lastEnemyHitSound);
        }
    }

    void playMissionSuccess()
    {
        if (UserPrefs.isSoundEnabled)
        {
            // Drops the music clip so the music source no longer holds the gameplay track when the
            // result sound plays.
            this.gameObject.GetComponent<AudioSource>().clip = null;
            gamePlayEffectsSource.PlayOneShot(missionSuccess);

        }
    }

    void playMissionFail()
    {
        if (UserPrefs.isSoundEnabled)
        {
            this.gameObject.GetComponent<AudioSource>().clip = null;
            gamePlayEffectsSource.PlayOneShot(missionFail);

        }
    }

    void playLastBulletHitSound()
    {
        if (UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.PlayOneShot(lastBulletHitSound);
        }
    }

    void playPlayerDeathSound()
    {
        if (UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.PlayOneShot(playerDeathSound);
        }
    }

    /// <summary>
    /// Same split as enemyAssualtFire1 but with getRandomNumber(8), so about one call in eight
    /// plays the miss clip.
    /// </summary>
    void enemyAssualtFire2()
    {
        if (getRandomNumber(8) == 1)
        {
            gamePlayEffectsSource.PlayOneShot(bulletMissSound);
        }
        else
        {
            gamePlayEffectsSource.PlayOneShot(enemyAssualtSound2);
        }
    }

    void HeartBeat()
    {
        gamePlayEffectsSource.PlayOneShot(heartBeat);
    }
    /// <summary>
    /// Always the first track, whatever the night mode, restarted from the start.
    /// </summary>
    void GamePlaySound()
    {
		GetComponent<AudioSource>().clip = gamePlayBGSound[0];
		GetComponent<AudioSource>().Play();
    }

    #region Menus Sound
    void MenusSound()
    {
        if (isDualSound)
        {
            GetComponent<AudioSource>().clip = menuBGSound;
            GetComponent<AudioSource>().Play();
        }
        // Clears any clip left on the effects source, such as the ambulance loop; one-shots need
        // no clip assigned.
        gamePlayEffectsSource.GetComponent<AudioSource>().clip = null;
    }
    void ObjectiveCompelet()
    {
        gamePlayEffectsSource.PlayOneShot(objectiveCompleteSound);
    }
    void PlayBeepSound()
    {
        gamePlayEffectsSource.PlayOneShot(BeepSound);
    }
    /// <summary>
    /// Stops the music, clears its clip and stops the effects source before the fail clip, so the
    /// fail sound plays alone.
    /// </summary>
    void LevelFailSound()
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = null;
        gamePlayEffectsSource.Stop();

        gamePlayEffectsSource.PlayOneShot(levelFailSound);
    }
    /// <summary>
    /// The music source keeps its clip after Stop, unlike LevelFailSound, so a later Play restarts
    /// the same track.
    /// </summary>
    void LevelSuccessSound()
    {
        gamePlayEffectsSource.Stop();
        gamePlayEffectsSource.PlayOneShot(levelSuccessSound);
		GetComponent<AudioSource>().Stop();
    }
    void ButtonClickSound()
    {
        gamePlayEffectsSource.PlayOneShot(buttonClickSound);
    }
    void PopupsSound()
    {
        gamePlayEffectsSource.PlayOneShot(popupsSound);
    }
    void LevelUpSound()
    {
        gamePlayEffectsSource.PlayOneShot(levelUp);
    }

    void TypeWriterLongSound()
    {
        gamePlayEffectsSource.PlayOneShot(typeWriterLong);
    }

    void TypeWriterShortSound()
    {
        gamePlayEffectsSource.PlayOneShot(typeWriterShort);
    }
    // Both apply the sound setting as Start does: the effects and player sources and the listener.
    void MuteSound()
    {
        gamePlayEffectsSource.mute = true;
        playerAudioSource.mute = true;
        AudioListener.volume = 0;
    }
    /// <summary>
    /// Does nothing while sound is off in UserPrefs, whereas MuteSound runs unconditionally, so the
    /// saved setting wins over an unmute request.
    /// </summary>
    void UnMuteSound()
    {
        if (UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.mute = false;
            playerAudioSource.mute = false;
            AudioListener.volume = 1;
        }
    }
    void MuteMusic()
    {
        GetComponent<AudioSource>().mute = true;
    }
    /// <summary>
    /// As with UnMuteSound, the saved music setting must allow it or the music stays muted.
    /// </summary>
    void UnMuteMusic()
    {
        if (UserPrefs.isMusicEnabled)
        {
            GetComponent<AudioSource>().mute = false;
        }
    }
    void ZombieHitSound()
    {
       
        gamePlayEffectsSource.PlayOneShot(zombieHitSound);
    }
    void FemaleZombieHitSound()
    {
        gamePlayEffectsSource.PlayOneShot(femaleZombieHitSound);
    }
    void ZombieDeathSound()
    {
        // Random.Range(int, int) excludes its maximum, so every clip in the array can be chosen.
        gamePlayEffectsSource.PlayOneShot(enemyDeathSounds[Random.Range(0, enemyDeathSounds.Length)]);
    }
    void CivilianShoutSound()
    {
        gamePlayEffectsSource.PlayOneShot(civilianShoutSound);
    }
    void ExplosionSound()
    {
        gamePlayEffectsSource.PlayOneShot(explosionSound);
    }
    void GlassBreakSound()
    {
        gamePlayEffectsSource.PlayOneShot(glassBreakSound);
    }
    void SniperFireSound()
    {
        gamePlayEffectsSource.PlayOneShot(sniperFireSound);
    }
    void RifleFireSound()
    {
        gamePlayEffectsSource.PlayOneShot(rifleFireSound);
    }

    void GamePlayBGSound()
    {
        int soundIndex = UnityEngine.Random.Range(0, gamePlayBGSound.Length);
        // Plays a randomly chosen gameplay track as the music.
        GetComponent<AudioSource>().clip = gamePlayBGSound[soundIndex];
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Sets the effects source back to full volume after the reload clip starts; the new volume
    /// applies to later sounds on that source as well.
    /// </summary>
    void GunReloadSound()
    {
        gamePlayEffectsSource.PlayOneShot(gunReloadSound);
        gamePlayEffectsSource.volume = 1;
    }
   
    void MainMenuSound()
    {
        GetComponent<AudioSource>().clip = menuBGSound;
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Plays the timer clip twice back to back: for a 1.5 s clip the second copy starts at 1.5 s
    /// and ends at 3 s.
    /// </summary>
    void TimeEndSound()
    {
        gamePlayEffectsSource.PlayOneShot(timerSound);
        StartCoroutine(PlayTimeEndingAgain(timerSound.length));
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the repeat waits until time
    /// resumes.
    /// </summary>
    IEnumerator PlayTimeEndingAgain(float wait)
    {
        yield return new WaitForSeconds(wait);
        gamePlayEffectsSource.PlayOneShot(timerSound);
    }
    void letsDoThis()
    {
        // Range excludes its maximum, so Length as the bound lets every clip be picked.
        int soundIndex = Random.Range(0, MissionStartSounds.Length);
        gamePlayEffectsSource.PlayOneShot(MissionStartSounds[soundIndex]);
    }
    /// <summary>
    /// Uses Play with loop on rather than PlayOneShot, so the siren repeats until something calls
    /// Stop on the effects source, for example RefillEnergy or the level result methods. loop stays
    /// on afterwards.
    /// </summary>
    void AmbulanceSound()
    {
        gamePlayEffectsSource.GetComponent<AudioSource>().clip = ambulanceSound;
        gamePlayEffectsSource.loop = true;
        gamePlayEffectsSource.Play();
    }
    /// <summary>
    /// Stop ends any looping clip started with Play, such as the ambulance siren, before the refill
    /// sound.
    /// </summary>
    void RefillEnergy()
    {
        gamePlayEffectsSource.Stop();
        gamePlayEffectsSource.PlayOneShot(refillEnergy);
    }
    void RemoveExtraSound()
    {
        gamePlayEffectsSource.GetComponent<AudioSource>().clip = null;
    }
    /// <summary>
    /// The flag keeps overlapping alarm clips from stacking when ALARM is requested repeatedly.
    /// </summary>
    void AlarmSound()
    {
        if (!isAlarmSoundPlaying)
        {
            isAlarmSoundPlaying = true;
            gamePlayEffectsSource.PlayOneShot(alarmSound);
            StartCoroutine(waitToCompleteAlarmSound());
        }
    }
    IEnumerator waitToCompleteAlarmSound()
    {
        // Waits exactly one alarm clip length, so a new alarm can start once the previous one
        // would have finished.
        yield return new WaitForSeconds(alarmSound.length);
        isAlarmSoundPlaying = false;
    }
    #endregion
    /// <summary>
    /// min is an int but maxValue + 1 is a float, so the float overload of Range runs and includes
    /// both ends. For maxValue 4 it returns a value in [1, 5], which floors to 1 to 4, with 5 only
    /// on an exact hit of the maximum.
    /// </summary>
    int getRandomNumber(float maxValue)
    {
        int min = 1;
        return (int)(Mathf.Floor(Random.Range(min, (maxValue + 1))));
    }
}

/*
 * Holds scene references, such as player objects, cameras, HUD sliders, combo counters and the
 * grenade alert. Other code reaches them through SingeltonBase<GameplayController>.Instance;
 * EnemyController, for example, uses grenadeAlert and comboKillSlider. It also restores the
 * tutorial progress when the scene wakes.
 */
using UnityEngine;
using UnityEngine.UI;
using Opsive.ThirdPersonController;
using TapjoyUnity;

public class GameplayController : SingeltonBase<GameplayController>
{

    public GameObject player;
    public GameObject playerMesh;
    public PlayerMovement playerMovement_Script;
    public NavMeshAgent playerAgent;
    public RigidbodyCharacterController chracterController_Script;
    public GameObject mainCamera;
    public CameraHandler cameraHandler_Script;
    public CameraController cameraController_Script;
    public Opsive.ThirdPersonController.Input.PlayerInput m_PlayerInput;
    public bool nextMove;
    public HUDController hudController_Script;
    public GameObject enemySymbol;
    public GameObject headShotSymbol;
    public Slider enemyHealthSlider;
    public GameObject camPath1, camPath2;
    public GameObject comboKillSlider;
    public int TotalComboKillCount, ComboKillCount;
    public float comboTimer;
    public static System.Timers.Timer aTimer;
    public GameObject Village, Desert, Harbour, Compound;
    public GameObject finalCameraPath;
    public GameObject enemyCameraPath;
    public GameObject FinalBullet;
    public GameObject grenadeAlert;
    public GameObject MainCamera;

    void Awake()
    {
        // Unless the tutorial is already DONE, its state is replaced with the saved integer from
        // playerData, cast to the TutorialState enum.
        if(TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
            TutorialController.instance.currentState = (TutorialController.TutorialState)SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState;
    }

}

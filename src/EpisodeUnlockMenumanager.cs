/*
 * Handles the episode-unlock dialog: it registers with MenuManager, and its OK button returns to
 * the previous game state.
 */
using UnityEngine;
using Prime31;

public class EpisodeUnlockMenumanager : IMenuManager 
{
	// Use this for initialization
	void Start () {
		sendReferenceToMenuManager ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void sendReferenceToMenuManager()
	{
		
		MenuManager.Instance.register (MenuManagerEnums.MenuManager.EpisodeUnlockMenuManager,this.gameObject);
		
	}

	public override void onClickFunction( ButtonNames.ButtonName btnName, GameObject btn )
	{
		switch( btnName )
		{
		case( ButtonNames.ButtonName.OK ):
			// The unlock animation is requested before the state change leaves the dialog.
			MenuManager.Instance.ShowEpisodeUnlockAnim();
			
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND ,GameManager.Instance.GetPreviousGameState());
			break;
		}
	}
}

/*
 * Handles the game-complete screen: it registers with MenuManager under its own enum entry, and
 * its OK button, the only button it reacts to, sends the player to the missions screen with a
 * click sound.
 */
using UnityEngine;

public class GameCompleteMenuManager : IMenuManager {


	// Use this for initialization
	void Start () {
		sendReferenceToMenuManager ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void sendReferenceToMenuManager()
	{
		
		MenuManager.Instance.register (MenuManagerEnums.MenuManager.GameCompleteMenuManager,this.gameObject);
		
	}


	public override void onClickFunction( ButtonNames.ButtonName btnName, GameObject btn )
	{
		switch(  btnName )
		{
		case( ButtonNames.ButtonName.OK ):
			GameManager.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND ,GameManager.GameState.MISSIONSSCREEN);
			break;
		}
	}
}

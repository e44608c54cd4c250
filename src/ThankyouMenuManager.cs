/*
 * Closes the thank-you popup through its OK button and picks the next screen from the state the
 * popup was opened over. Start registers the object with MenuManager so clicks arrive.
 */
using UnityEngine;
using GameManagerData;

public class ThankyouMenuManager : IMenuManager {

	void Start ()
	{
		sendReferenceToMenuManager ();
		
	}
	
	void Update ()
	{
		
	}
	
	//@send refernce to main menu manager
	void sendReferenceToMenuManager()
	{ 
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.ThankyouMenuManager,gameObject);
	}

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
		switch(btnName){
		case ButtonNames.ButtonName.OK:
		{    
			// Coming from gameplay leads to the package screen, a major screen is returned to
			// directly, and any other origin falls back to the environments screen.
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.GAMEPLAY){
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYPACKAGE);
			}else if(SingeltonBase<MenuManager>.Instance.isMajorScreen(SingeltonBase<GameManager>.Instance.GetPreviousGameState()))
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			}else{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.ENVIRONEMNTS);
			}
			break;
		}
			
		}
	}
}

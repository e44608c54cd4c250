using UnityEngine;

/// <summary>
/// Base of the legacy menu screens. A MenuButton under the screen passes each click here with its
/// button name.
/// </summary>
public abstract class IMenuManager : MonoBehaviour {

	public abstract void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn);
}

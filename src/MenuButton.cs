using UnityEngine;

/// <summary>
/// A button of the legacy screens. NGUI sends OnClick to the tapped object, and the click goes to
/// the IMenuManager of the screen the button sits in.
/// </summary>
public class MenuButton : MonoBehaviour {

	public ButtonNames.ButtonName buttonName;

	void OnClick () {
		GetComponentInParent<IMenuManager> ().onClickFunction (buttonName, gameObject);
	}
}

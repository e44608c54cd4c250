using UnityEngine;

/// <summary>
/// What the loading screen opens after the scene load: the screen number, or the store.
/// </summary>
public class SwitchScene : MonoBehaviour {

	public static int loadScreenNo;
	public static bool loadStoreMenu;
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gun shop screen (NewMenus/GunShopScreen). It registers like the other screens, and its
/// ParameterValues reach the screen it opens through MenuManager.getValues.
/// </summary>
public class GunShopMenuManager : MonoBehaviour {

	public List<object> ParameterValues;

	void Start () {
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.GunShopMenuManager, gameObject);
	}

	public List<object> getValues () {
		return ParameterValues;
	}
}

/*
 * Inventory entry for armour. Each enable fetches the player data and refreshes the labels with
 * the shield level and price, and copies the level into the public level field.
 */
using UnityEngine;

public class SheildItem : MonoBehaviour {

    #region public variables
    public UILabel SheildLevelInventory;
    public UILabel priceLabel;
    public string message;
    public UISprite bgSprite;
    public UISprite armerSprite;
    public bool isUpgarde;
    public int price;
    public BoxCollider bgCollider;
    #endregion

    #region private variables
    private PlayerData playerData;
	[HideInInspector]
	public int level;
    #endregion


    void OnEnable() {
        playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
        refresh();
    }
    /// <summary>
    /// Reads the playerData field set in OnEnable, so calling refresh before the first enable finds
    /// it unset.
    /// </summary>
    public void refresh() {
		level = playerData.PlayerSheildLevel;
        // For example, level 2 shows a bold "ARMOUR" with "LV.2" on the next line.
        SheildLevelInventory.text  = "[b]ARMOUR\nLV."+playerData.PlayerSheildLevel;
        priceLabel.text = "" + price;
    }
 }

/*
 * Shop entry for one boost. Start writes its price, and disableIfOwned checks the player data flag
 * for the given boost type. If the player already owns it, the entry's collider is turned off so
 * it cannot be clicked, and the selection sprite switches to the "taken" background.
 */
using UnityEngine;

public class PlayerItemBoost : MonoBehaviour {

    #region public variables
    public int itemPrice;
	public InventoryManager.BOOST_TYPES boostType;
    public UILabel priceLabel;
    public string PermanentMessage;
    public string message;
    public string priteName;
    public string BoostName;
    public UISprite selectedBoost;
    public BoxCollider boostCollider;
    #endregion

    #region private variables
    #endregion


    void Start() {
        if (priceLabel) {
            priceLabel.text = "" + itemPrice;
        }
        
    }
    void OnEnable() {

    }

    /// <summary>
    /// Checks the type passed in, not the boostType field. The else-if chain tests only the flag
    /// that matches that type. A type outside these six is never disabled.
    /// </summary>
    public void disableIfOwned(InventoryManager.BOOST_TYPES type) {
        if (type == InventoryManager.BOOST_TYPES.INFINITE_BULLETS && SingeltonBase<PlayerDataController>.Instance.playerData.isInfiniteBullets) {
            disable();
        }
        else if (type == InventoryManager.BOOST_TYPES.AUTO_AIM && SingeltonBase<PlayerDataController>.Instance.playerData.isAutoAim) {
            disable();
        }
        else if(type ==  InventoryManager.BOOST_TYPES.DOUBLE_CASH && SingeltonBase<PlayerDataController>.Instance.playerData.isDoubleCash) {
            disable();
        }
        else if(type == InventoryManager.BOOST_TYPES.FIFTY_DAMAGE && SingeltonBase<PlayerDataController>.Instance.playerData.isfiftyPercentDamage) {
            disable();
        }
        else if(type == InventoryManager.BOOST_TYPES.NO_RELOAD && SingeltonBase<PlayerDataController>.Instance.playerData.isNoReload) {
            disable();
        }
        else if(type == InventoryManager.BOOST_TYPES.THIRTY_FIRE_RATE && SingeltonBase<PlayerDataController>.Instance.playerData.isFireRatethirty) {
            disable();
        }
    }

    /// <summary>
    /// Nothing in this class turns the collider back on.
    /// </summary>
    private void disable()
    {
        boostCollider.enabled = false;
        selectedBoost.enabled = true;
        selectedBoost.spriteName = "Boost_taken_bg";
    }
    
}

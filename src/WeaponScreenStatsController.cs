/*
 * Fills a weapon-shop detail panel from one PlayerGunSerialized record: the name, ammo count,
 * sprite, description, four animated stat bars, prices, the visible buttons and a row of level
 * stars. Awake and OnEnable both reset the static GunID to 2 when it is above 10, then refresh
 * with GunsList[GunID - 1], so the id is 1-based. refreshContent picks one of three button layouts
 * by gunState (locked, equipped, anything else), hides every star, then starts a coroutine that
 * reveals them one by one. Each bar goes through setBarValue, which scales a value against a
 * maximum onto the bar width, clamps it and hands off to animateBarWidth.
 */
using UnityEngine;
using System.Collections;

public class WeaponScreenStatsController : MonoBehaviour
{

    public MainMManager MainManager;
    public UILabel gunNameLabel;
    public UILabel bulletsLabel;

    public UILabel aboutGun;
    public UILabel AmmoPrice;
    public UILabel upgradePrice;
    public UILabel buyCashPrice;
    public UILabel buyCashRank;
    public UISprite gunSprite;
    public UISprite damageSprite;
    public UISprite accuracySprite;
    public UISprite fireRateSprite;
    public UISprite reloadSprite;
    public UISlider durabilitySprite;
    public GameObject upgradeButton, freeUpgradeButton, buyButton, cashBuyButton, buyCashLockpanel, equipeButton, alreaddyequipedButton, buyBullet;
    public GameObject[] upGradeLevels;

    /// <summary>
    /// Pixel width of a full stat bar; setBarValue clamps every bar to this.
    /// </summary>
    private float progressWidth = 339;
    public static float MAXIMUM_DAMAGE = 700;
    public static float MAXIMUM_CAPACITY = 150;
    /// <summary>
    /// Passed as the value, not the maximum, so the fire-rate bar is 0.1 / fireRate of full width:
    /// fireRate 0.2 gives 169.5 pixels, and any fireRate of 0.1 or less fills the bar.
    /// </summary>
    public static float MAXIMUM_FIRE_RATE = 0.1f;
    public static float FLOAT_ACCURACY = 100;
    public static float FLOAT_RELOAD = 0.5f;

    void Awake()
    {
        if (MainMManager.GunID > 10)
        {
            MainMManager.GunID = 2;
        }
        refreshContent(PlayerDataController.Instance.playerData.GunsList[MainMManager.GunID - 1]);
        // The ammo price label is set only here, not on each OnEnable.
        AmmoPrice.text = WeaponShopManager.BULLETS_CAST.ToString();
    }

    void OnEnable()
    {
        if (MainMManager.GunID > 10)
        {
            MainMManager.GunID = 2;
        }
        refreshContent(PlayerDataController.Instance.playerData.GunsList[MainMManager.GunID - 1]);
    }
    public void refreshContent(PlayerGunSerialized playerGun)
    {
        upgradePrice.enabled = true;
        gunNameLabel.text = "[b]" + playerGun.name + "[/b]";
        bulletsLabel.text = playerGun.capicty + "/" + playerGun.totalBullets;
        gunSprite.spriteName = "s_gun_" + playerGun.id;
        aboutGun.text = playerGun.aboutGunMessage;
        setBarValue(damageSprite, playerGun.damage, progressWidth, MAXIMUM_DAMAGE);
        // Auto-aim guns get a full bar; otherwise the bar shows 100 minus accuracy, so accuracy 30
        // gives 70 / 100 * 339, drawn 237 wide.
        if (playerGun.isAutoAim)
            setBarValue(accuracySprite, FLOAT_ACCURACY, progressWidth, FLOAT_ACCURACY);
        else
            setBarValue(accuracySprite, FLOAT_ACCURACY - playerGun.accuracy, progressWidth, FLOAT_ACCURACY);
        setBarValue(fireRateSprite, MAXIMUM_FIRE_RATE, progressWidth, playerGun.fireRate);
        // Uses 150 / capicty, so smaller magazines fill more: capicty 300 gives 169.5 pixels, and
        // capicty 30 gives five times full width, clamped to 339.
        setBarValue(reloadSprite, MAXIMUM_CAPACITY, progressWidth, playerGun.capicty);

        // Both price getters replace a priceCash of -1 with 65000 on the record itself.
        upgradePrice.text = getGunUpgradePrice(playerGun).ToString();
        buyCashPrice.text = getGunCashPrice(playerGun).ToString();
        // A locked gun shows only the buy button; whether a cash purchase is offered is left to
        // setCashBuyButton.
        if (playerGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
        {
            upgradeButton.SetActive(false);
            freeUpgradeButton.SetActive(false);
            buyButton.SetActive(true);
            equipeButton.SetActive(false);
            buyBullet.SetActive(false);
            alreaddyequipedButton.SetActive(false);
            setCashBuyButton(playerGun);
        }
        else if (playerGun.gunState == PlayerDataController.GUN_STATE.EQUIPED)
        {
            buyCashLockpanel.SetActive(false);
            upgradeButton.SetActive(true);
            freeUpgradeButton.SetActive(true);
            buyButton.SetActive(false);
            equipeButton.SetActive(false);
            alreaddyequipedButton.SetActive(true);
            buyBullet.SetActive(true);
            buyCashPrice.enabled = false;
            cashBuyButton.SetActive(false);
            // Below level 5 the upgrade buttons get full alpha and active colliders again; at
            // level 5 or above they and the price label are hidden.
            if (playerGun.gunLevel < 5)
            {
                upgradeButton.GetComponent<UISprite>().alpha = 1;
                upgradeButton.GetComponent<BoxCollider>().enabled = true;
                freeUpgradeButton.GetComponent<UISprite>().alpha = 1;
                freeUpgradeButton.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                upgradePrice.enabled = false;
                freeUpgradeButton.SetActive(false);
                upgradeButton.SetActive(false);
            }
        }
        else
        {
            if (playerGun.gunLevel < 5)
            {
                upgradePrice.enabled = true;
                upgradeButton.SetActive(true);
                upgradeButton.GetComponent<UISprite>().alpha = 1;
                upgradeButton.GetComponent<BoxCollider>().enabled = true;
                freeUpgradeButton.SetActive(true);
                freeUpgradeButton.GetComponent<UISprite>().alpha = 1;
                freeUpgradeButton.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                upgradeButton.SetActive(false);
                freeUpgradeButton.SetActive(false);
                upgradePrice.enabled = false;
            }
            buyCashLockpanel.SetActive(false);
            buyButton.SetActive(false);
            equipeButton.SetActive(true);
            buyBullet.SetActive(true);
            alreaddyequipedButton.SetActive(false);
            buyCashPrice.enabled = false;
            cashBuyButton.SetActive(false);


        }
        // Hides every star and resets it to empty before the coroutine redraws them, so stars from
        // the previously shown gun do not linger.
        for (int j = 0; j < upGradeLevels.Length; j++)
        {
            upGradeLevels[j].SetActive(false);
            upGradeLevels[j].GetComponent<UISprite>().spriteName = "empty-star";
        }
        StartCoroutine(updateGunLevel(playerGun));
    }

    private void setCashBuyButton(PlayerGunSerialized playerGun)
    {
        buyCashPrice.enabled = true;
        cashBuyButton.SetActive(true);
        // An unlockRank of -1 hides the cash price, button and lock panel. Otherwise, a player
        // rank at or above unlockRank enables the button's collider, and a lower rank disables it
        // and shows the lock panel with the required rank.
        if (playerGun.unlockRank == -1)
        {
            buyCashPrice.enabled = false;
            cashBuyButton.SetActive(false);
            buyCashLockpanel.SetActive(false);
        }
        else
            if (PlayerDataController.Instance.playerData.getPlayerRank() >= playerGun.unlockRank)
            {
                cashBuyButton.GetComponent<BoxCollider>().enabled = true;
                buyCashLockpanel.SetActive(false);

            }
            else
            {
                cashBuyButton.GetComponent<BoxCollider>().enabled = false;
                buyCashLockpanel.SetActive(true);
                buyCashRank.text = "Unlock at Rank " + playerGun.unlockRank.ToString();

            }
    }
    /// <summary>
    /// The price is a percentage of priceGold, with integer division truncating. For priceGold
    /// 1000, levels 0 to 4 cost 500, 900, 1200, 1800 and 2200. A LOCKED gun costs priceGold
    /// itself. Level 5 or above returns 0.
    /// </summary>
    public int getGunUpgradePrice(PlayerGunSerialized playerGun)
    {
        int cost = 0;
        // Writes the 65000 default into the record, which getGunCashPrice also does; the result
        // here depends only on priceGold, state and level.
        if (playerGun.priceCash == -1)
        {
            playerGun.priceCash = 65000;
        }
        if (playerGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
        {
            cost = playerGun.priceGold;
        }
        else if (playerGun.gunLevel == 0)
        {
            cost = (playerGun.priceGold * 50) / 100;
        }
        else if (playerGun.gunLevel == 1)
        {
            cost = (playerGun.priceGold * 90) / 100;
        }
        else if (playerGun.gunLevel == 2)
        {
            cost = (playerGun.priceGold * 120) / 100;
        }
        else if (playerGun.gunLevel == 3)
        {
            cost = (playerGun.priceGold * 180) / 100;
        }
        else if (playerGun.gunLevel == 4)
        {
            cost = (playerGun.priceGold * 220) / 100;
        }

        return cost;
    }

    /// <summary>
    /// Returns the cash price, storing 65000 on the record first when priceCash is -1.
    /// </summary>
    public int getGunCashPrice(PlayerGunSerialized playerGun)
    {
        if (playerGun.priceCash == -1)
        {
            playerGun.priceCash = 65000;
        }
        return playerGun.priceCash;
    }
    /// <summary>
    /// Grows the width by 3 pixels every 0.01 seconds starting at 1, so a 339-pixel bar takes about
    /// 113 steps. It then sets the exact truncated target; a target below 1 skips the loop, and 0
    /// gives width 0.
    /// </summary>
    IEnumerator animateBarWidth(UISprite sprite, float value)
    {
        float tempwidth = 1;
        while (tempwidth <= value)
        {
            sprite.width = (int)tempwidth;
            yield return new WaitForSeconds(0.01f);
            tempwidth += 3;
        }
        sprite.width = (int)value;
    }
    /// <summary>
    /// Reveals one star every 0.1 seconds: star i is filled when i is below gunLevel. With five
    /// stars and level 3, three filled and two empty stars appear, and the last one shows after 0.5
    /// seconds.
    /// </summary>
    IEnumerator updateGunLevel(PlayerGunSerialized playerGun)
    {
        int i = 0;
        while(i < upGradeLevels.Length)
        {
            yield return new WaitForSeconds(0.1f);
            if (i < playerGun.gunLevel)
            {
                upGradeLevels[i].GetComponent<UISprite>().spriteName = "star";
                upGradeLevels[i].SetActive(true);
            }
            else
            {
                upGradeLevels[i].GetComponent<UISprite>().spriteName = "empty-star";
                upGradeLevels[i].SetActive(true);
            }
            i++;
        }
    }
    private void setBarValue(UISprite sprite, float value, float actualScale, float maxValue)
    {
        // The value is divided by maxValue and scaled to actualScale, then clamped to
        // 0..actualScale: damage 350 gives 350 / 700 * 339 = 169.5, which animateBarWidth ends at
        // 169.
        float tempTotalWidth = (value / maxValue * actualScale);
        if (tempTotalWidth < 0)
        {
            tempTotalWidth = 0;
        }
        if (tempTotalWidth > actualScale)
        {
            tempTotalWidth = actualScale;
        }
        StartCoroutine(animateBarWidth(sprite, tempTotalWidth));
    }
}

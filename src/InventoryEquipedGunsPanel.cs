/*
 * Shows one gun's name, bullet counts, icon and upgrade stars. On enable it picks either the
 * equipped gun or the current mission's first recommended gun and passes it to refreshContents,
 * then asks the inventory manager to update its gun buttons. refreshContents hides and empties all
 * stars at once and starts a coroutine that reveals them one by one.
 */
using System.Collections;
using UnityEngine;

public class InventoryEquipedGunsPanel : MonoBehaviour
{
	public bool isMainControllerItem;

	public UILabel gunNameLabel;

	public UILabel bulletsInfoLabel;

	public UISprite gunSprite;

	public GameObject[] upGradeLevels;

	[HideInInspector]
	public int gunId;

	public InventoryEquipedGunsPanel[] InventoryGunPanel;

	public bool isReccomendedWeapon;

	public InventoryManager invetoryManager;

	private void OnEnable()
	{
		if (!this.isReccomendedWeapon)
		{
			this.setEquipedPanels();
		}
		else
		{
			// Mission numbers and gun ids are both 1-based, so mission 2 reads
			// MissionManager.mission[1], and its first recommended id n maps to GunsList[n - 1].
			PlayerGunSerialized playerGun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[MissionManager.mission[UserPrefs.currentMissionNo - 1].recommendedItems[0] - 1];
			this.refreshContents(playerGun);
		}
		if (this.invetoryManager)
		{
			this.invetoryManager.updateGunBtnStatus();
		}
	}

	private void setEquipedPanels()
	{
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		// If several guns are equipped, the last one wins. If none is, the panel and
		// PlayerEquippedGunID keep their previous values.
		for (int i = 0; i < playerData.GunsList.Length; i++)
		{
			if (playerData.GunsList[i].gunState == PlayerDataController.GUN_STATE.EQUIPED)
			{
				this.refreshContents(playerData.GunsList[i]);
				SingeltonBase<PlayerDataController>.Instance.playerData.PlayerEquippedGunID = playerData.GunsList[i].id;
			}
		}
	}

	public void refreshContents(PlayerGunSerialized playerGun)
	{
		this.gunNameLabel.text = "[b]" + playerGun.name + "[/b]";
		this.bulletsInfoLabel.text = string.Concat(new object[]
		{
			"[b]",
			playerGun.capicty,
			"/",
			playerGun.totalBullets,
			"[/b]"
		});
		this.gunSprite.spriteName = "s_gun_" + playerGun.id;
		this.gunSprite.MakePixelPerfect();
		this.gunId = playerGun.id;
		for (int i = 0; i < this.upGradeLevels.Length; i++)
		{
			this.upGradeLevels[i].SetActive(false);
			this.upGradeLevels[i].GetComponent<UISprite>().spriteName = "empty-star";
		}
		base.StartCoroutine(this.updateGunLevel(playerGun));
	}

	private IEnumerator updateGunLevel(PlayerGunSerialized playerGun)
	{
		int i = 0;
		while (i < this.upGradeLevels.Length)
		{
			// Each star waits 0.1 s first. With five stars and gunLevel 2, two filled and three
			// empty stars are all shown after 0.5 s.
			yield return new WaitForSeconds(0.1f);
			if (i < playerGun.gunLevel)
			{
				this.upGradeLevels[i].GetComponent<UISprite>().spriteName = "filled-star";
				this.upGradeLevels[i].SetActive(true);
			}
			else
			{
				this.upGradeLevels[i].GetComponent<UISprite>().spriteName = "empty-star";
				this.upGradeLevels[i].SetActive(true);
			}
			i++;
		}
		yield break;
	}
}

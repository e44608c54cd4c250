// Stands in for the UFPS (vp_*) components the scripts set up: they keep the values set on them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class vp_FPWeapon : MonoBehaviour
{
	public bool isAutoAim;
}

public class vp_FPWeaponShooter : MonoBehaviour
{
	public float ProjectileFiringRate;
	public float ProjectileSpread;
}

public class vp_FPWeaponReloader : MonoBehaviour
{
	public float ReloadDuration;
}

public class vp_UnitType : ScriptableObject
{
}

public class vp_PlayerInventory : MonoBehaviour
{
	[Serializable]
	public class ItemCap
	{
		public vp_UnitType Type;
	}

	public List<ItemCap> m_ItemCapInstances = new List<ItemCap>();
}

public class vp_DamageHandler : MonoBehaviour
{
}

// The camera effects these messages start are not drawn here.
public class vp_Message<T>
{
	public void Send(T value)
	{
	}
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Message<float> CameraBombShake = new vp_Message<float>();
	public vp_Message<float> CameraGroundStomp = new vp_Message<float>();
}

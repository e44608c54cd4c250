// Stands in for the Opsive Third Person Controller components the scripts hold: they keep the
// values set on them.
using System;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class Inventory : MonoBehaviour
    {
        [Serializable]
        public class ItemAmount
        {
            public int Amount;
            public bool Equip;
        }

        public ItemAmount[] DefaultLoadout;
    }

    public class RigidbodyCharacterController : MonoBehaviour
    {
        public bool Aim;
    }

    public class SpawnSelection : MonoBehaviour
    {
        public Transform[] m_SpawnLocations;
    }

    public class CameraController : MonoBehaviour
    {
    }

    public class CameraHandler : MonoBehaviour
    {
    }
}

namespace Opsive.ThirdPersonController.Input
{
    public class PlayerInput : MonoBehaviour
    {
    }
}

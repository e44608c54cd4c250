/*
 * Keeps one shared instance of component type T: Instance returns the stored one, or else finds a
 * T in the scene, or else adds T to a new hidden GameObject. Awake destroys the GameObject of any
 * later duplicate.
 */
using UnityEngine;


public class SingeltoBaseDestroy<T> : MonoBehaviour where T : Component
{
	private static T _instance;	
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null)
				{
					_instance = new GameObject {hideFlags = HideFlags.HideAndDontSave }.AddComponent(typeof(T)) as T;
				}
			}
			return _instance;
		}
	}

	public virtual void Awake()
	{
         
     if (_instance == null)
        {
			_instance = this as T;
		}
        else if (_instance != this)
        {
            Destroy (gameObject);
        }
	}	
}

/*
 * Works as a lazy singleton like SingeltoBaseDestroy, except that Awake also marks the GameObject
 * DontDestroyOnLoad, so the first instance survives scene loads. Awake destroys the GameObject of
 * any later copy.
 */
using UnityEngine;


public class SingeltonBase<T> : MonoBehaviour where T : Component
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
         DontDestroyOnLoad(gameObject);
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

/*
 * Keeps inactive copies of each prefab, matched by object name, under one "ObjectPool" container.
 * Awake fills the pool and sets the static instance, so it must run before other code uses
 * ObjectPoolNew.instance. GetObjectForType takes a copy out and activates it at a position;
 * PoolObject deactivates a copy and puts it back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolNew : MonoBehaviour
{
	public static ObjectPoolNew instance;

	public int defaultBufferAmount = 3;

	public GameObject[] objectPrefabs;

	/// <summary>
	/// Parallel to objectPrefabs: pooledObjects[i] holds the idle copies of objectPrefabs[i].
	/// </summary>
	public List<GameObject>[] pooledObjects;

	public int[] amountToBuffer;

	protected GameObject containerObject;

	private void Awake()
	{
		ObjectPoolNew.instance = this;
		this.containerObject = new GameObject("ObjectPool");
		this.pooledObjects = new List<GameObject>[this.objectPrefabs.Length];
		int prefabIndex = 0;
		foreach (GameObject prefab in this.objectPrefabs)
		{
			this.pooledObjects[prefabIndex] = new List<GameObject>();
			int bufferAmount;
			// amountToBuffer may be shorter than objectPrefabs, and prefabs past its end get
			// defaultBufferAmount. With amounts {5} and three prefabs, the counts are 5, 3 and 3.
			if (prefabIndex < this.amountToBuffer.Length)
			{
				bufferAmount = this.amountToBuffer[prefabIndex];
			}
			else
			{
				bufferAmount = this.defaultBufferAmount;
			}
			for (int j = 0; j < bufferAmount; j++)
			{
				GameObject copy = UnityEngine.Object.Instantiate(prefab) as GameObject;
				// Instantiate gives the copy a "(Clone)" suffix; resetting the name is what lets
				// GetObjectForType and PoolObject match it to its prefab.
				copy.name = prefab.name;
				this.PoolObject(copy);
			}
			prefabIndex++;
		}
	}

	public GameObject GetObjectForType(string objectType, bool onlyPooled, Vector3 position)
	{
		for (int i = 0; i < this.objectPrefabs.Length; i++)
		{
			GameObject prefab = this.objectPrefabs[i];
			if (prefab.name == objectType)
			{
				if (this.pooledObjects[i].Count > 0)
				{
					// Copies are taken from the front of the list and returned at the end.
					GameObject pooled = this.pooledObjects[i][0];
					this.pooledObjects[i].RemoveAt(0);
					pooled.transform.parent = null;
					pooled.transform.position = position;
					pooled.SetActive(true);
					return pooled;
				}
				if (!onlyPooled)
				{
					Debug.Log("Not Pooled.......");
					// The fresh instance takes the prefab name, as the pooled copies do, so PoolObject
					// takes it back later.
					GameObject created = UnityEngine.Object.Instantiate(this.objectPrefabs[i], position, this.objectPrefabs[i].transform.rotation) as GameObject;
					created.name = prefab.name;
					return created;
				}
				break;
			}
		}
		// Returns null when no prefab has that name, or when that pool is empty and onlyPooled is
		// true.
		return null;
	}

	public void PoolObject(GameObject obj)
	{
		for (int i = 0; i < this.objectPrefabs.Length; i++)
		{
			// Objects whose name matches no prefab are left untouched and active.
			if (this.objectPrefabs[i].name == obj.name)
			{
				obj.SetActive(false);
				obj.transform.parent = this.containerObject.transform;
				this.pooledObjects[i].Add(obj);
				return;
			}
		}
	}
}

/*
 * Registers its object as a wave point for one enemy and hides its marker renderer.
 */
using UnityEngine;
                        
public class EnemyWavePoint : MonoBehaviour {

	public EnemyController enemyCeater;
    
	// Use this for initialization
	void Awake () {
        if (transform.GetComponent<Renderer>())
        {
            transform.GetComponent<Renderer>().enabled = false;
        }
        // Runs in Awake so that the list is filled before the enemy's Start reads it.
        enemyCeater.destinationPosList.Add(this.gameObject);
                        
                 
	}
   
}

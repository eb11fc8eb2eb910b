	/*
	 * Destroys its GameObject explosionTime seconds after Start, 0.1 by default.
	 */
	using UnityEngine;
	
   	public class Explosion : MonoBehaviour {
	    public float explosionTime = 0.1f;
		
		void Start () {
			Destroy (gameObject, explosionTime);
		}
	}

	/*
	 * Destroys its GameObject on the 100th Update, counting frames in rel.
	 */
	using UnityEngine;

	public class hole_destroy : MonoBehaviour {
		
		public int rel = 0;
		
		void Update(){
			rel+=1;
			if(rel==100){
				Destroy (gameObject);
			}
		}
	}

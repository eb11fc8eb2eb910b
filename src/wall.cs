	/*
	 * Zeroes velocity each frame. While open is 1, it rises at 5 for 30 frames; otherwise it sinks
	 * at 3.
	 */
	using UnityEngine;
	
	public class wall : MonoBehaviour
	{
		public int my_y = 0;
		public int open = 0;
		
		void Update()
		{
			rigidbody.velocity=new Vector3(0,0,0);
			if (open == 1){
				if(my_y<30){
					rigidbody.velocity=new Vector3(0,5,0);
					my_y+=1;
				}else{
					rigidbody.velocity=new Vector3(0,0,0);
				}
			}else{
				if(my_y>0){
					my_y-=1;
				}
				rigidbody.velocity=new Vector3(0,-3,0);
			}
		}
	}

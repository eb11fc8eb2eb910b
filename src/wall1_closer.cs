	/*
	 * Its Update is empty, so it does nothing each frame.
	 */
	using UnityEngine;
	
	public class wall1_closer : MonoBehaviour
	{
		void Update()
		{
		}
		
	}

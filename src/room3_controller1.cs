	/*
	 * Spawns zombies for one room and opens two walls once they are all dead. Update runs three
	 * frame counters: zombie1 appears every 250 frames, and zombie2 and zombie3 every 500. Each
	 * type stops once its need_enemy count is reached, and random_pos picks the spawn point.
	 * Clones are renamed and retagged so the shooting code and the tag counts recognize them.
	 * After all quotas are met, it counts tagged zombies each frame. At zero it sets open on wall4
	 * and wall5 and destroys itself.
	 */
	using UnityEngine;
	
	public class room3_controller1 : MonoBehaviour
	{
		int rel=0;
		int rel2=0;
		int rel3=0;
		
		public GameObject enemy1;
		public GameObject enemy2;
		public GameObject enemy3;
		
		public GameObject[] all_enemy1;
		public GameObject[] all_enemy2;
		public GameObject[] all_enemy3;
		public GameObject cur_enemy1;
		public GameObject cur_enemy2;
		public GameObject cur_enemy3;
		
		public int need_enemy1 = 10;
		public int need_enemy2;
		public int need_enemy3;
		public int now_enemy1 = 0;
		public int now_enemy2 = 0;
		public int now_enemy3 = 0;
		private Vector3 my_pos;
		
		void Update()
		{
			rel++;
			// rel resets only when a spawn happens. Once the quota is met, rel runs past 250, so
			// this branch never fires again.
			if((rel==250)&&(now_enemy1<need_enemy1)){
				GameObject enemy_clone = (GameObject)(Instantiate(enemy1, random_pos(), transform.rotation));
				enemy_clone.name = "zombie1";
				enemy_clone.tag = "zombie1";
				now_enemy1+=1;
				rel=0;
			}
			
			rel2++;
			if((rel2==500)&&(now_enemy2<need_enemy2)){
				GameObject enemy_clone2 = (GameObject)(Instantiate(enemy2, random_pos(), transform.rotation));
				enemy_clone2.name = "zombie2";
				enemy_clone2.tag = "zombie2";
				now_enemy2+=1;
				rel2=0;
			}
			
			rel3++;
			if((rel3==500)&&(now_enemy3<need_enemy3)){
				GameObject enemy_clone3 = (GameObject)(Instantiate(enemy3, random_pos(), transform.rotation));
				enemy_clone3.name = "zombie3";
				enemy_clone3.tag = "zombie3";
				now_enemy3+=1;
				rel3=0;
			}
			
			
			
			// If every need value is 0, this is true from the first frame. Counting by tag also
			// includes zombies that came from any other source.
			if((need_enemy1==now_enemy1)&&(need_enemy2==now_enemy2)&&(need_enemy3==now_enemy3)){
				int alive = 0;
			
					all_enemy1 = GameObject.FindGameObjectsWithTag("zombie1");
					foreach(GameObject enemy in all_enemy1){
						alive+=1;
					}
					
					all_enemy2 = GameObject.FindGameObjectsWithTag("zombie2");
					foreach(GameObject enemy in all_enemy2){
						alive+=1;
					}
					
					all_enemy3 = GameObject.FindGameObjectsWithTag("zombie3");
					foreach(GameObject enemy in all_enemy3){
						alive+=1;
					}
						
					
					
				if(alive==0){
					print("ALL_KILLED");
					((wall)GameObject.Find("wall4").GetComponent("wall")).open = 1;
					((wall)GameObject.Find("wall5").GetComponent("wall")).open = 1;
					Destroy(this.gameObject);
				}
			}
		}
		
		public Vector3 random_pos()
		{
			// Random.value lies in 0..1 inclusive, so rand is 1..4; rand is 0 only when Random.value
			// is exactly 0, and then Vector3.zero is returned.
			float rand = Mathf.Ceil(Random.value*4);
			// The four points are looked up by name on every call.
			GameObject point1 = GameObject.Find("room3_point1");
			GameObject point2 = GameObject.Find("room3_point2");
			GameObject point3 = GameObject.Find("room3_point3");
			GameObject point4 = GameObject.Find("room3_point4");
			if(rand==1){return point1.transform.position;}
			if(rand==2){return point2.transform.position;}
			if(rand==3){return point3.transform.position;}
			if(rand==4){return point4.transform.position;}
			return Vector3.zero;
		}
	}

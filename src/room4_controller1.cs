	/*
	 * Runs a room with a boss and capped zombie waves. Start spawns the boss at this object and
	 * names it boss so the shooting code recognizes hits on it. Each zombie type spawns after more
	 * than 50 frames, while fewer than need_enemy of it have been made and fewer than lim with its
	 * tag exist. When all quotas are made and no zombie tags remain, wall4 and wall5 open and the
	 * controller destroys itself. The boss is not counted.
	 */
	using UnityEngine;
	
	public class room4_controller1 : MonoBehaviour
	{
		public GameObject obj_boss;
		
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
		
		public int lim = 5;
		
		private Vector3 my_pos;
		
		void Start(){
			GameObject boss = (GameObject)(Instantiate(obj_boss, transform.position, transform.rotation));
			boss.name = "boss";
		}
		
		void Update()
		{
			rel++;
			// The counter keeps rising while the lim cap blocks spawning, so a new zombie appears
			// in the first frame after one dies. Example: with lim 5 and 5 zombie1 alive, none
			// spawn until the count drops to 4.
			if((rel>50)&&(now_enemy1<need_enemy1)&&(total_enemy1()<lim)){
				GameObject enemy_clone = (GameObject)(Instantiate(enemy1, random_pos(), transform.rotation));
				enemy_clone.name = "zombie1";
				enemy_clone.tag = "zombie1";
				now_enemy1+=1;
				rel=0;
				print("создался");
			}
			
			rel2++;
			if((rel2>50)&&(now_enemy2<need_enemy2)&&(total_enemy2()<lim)){
				GameObject enemy_clone2 = (GameObject)(Instantiate(enemy2, random_pos(), transform.rotation));
				enemy_clone2.name = "zombie2";
				enemy_clone2.tag = "zombie2";
				now_enemy2+=1;
				rel2=0;
			}
			
			rel3++;
			if((rel3>50)&&(now_enemy3<need_enemy3)&&(total_enemy3()<lim)){
				GameObject enemy_clone3 = (GameObject)(Instantiate(enemy3, random_pos(), transform.rotation));
				enemy_clone3.name = "zombie3";
				enemy_clone3.tag = "zombie3";
				now_enemy3+=1;
				rel3=0;
			}
			
			
			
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
		
		/// <summary>
		/// Ceil of Random.value*4 gives 1 to 4, which picks one of four named points. Only an exact
		/// 0 falls through to Vector3.zero.
		/// </summary>
		public Vector3 random_pos()
		{
			float rand = Mathf.Ceil(Random.value*4);
			GameObject point1 = GameObject.Find("room4_point1");
			GameObject point2 = GameObject.Find("room4_point2");
			GameObject point3 = GameObject.Find("room4_point3");
			GameObject point4 = GameObject.Find("room4_point4");
			if(rand==1){return point1.transform.position;}
			if(rand==2){return point2.transform.position;}
			if(rand==3){return point3.transform.position;}
			if(rand==4){return point4.transform.position;}
			return Vector3.zero;
		}
		
		/// <summary>
		/// Returns the number of live objects tagged zombie1, which is the array length. The three
		/// total methods differ only in the tag.
		/// </summary>
		public int total_enemy1(){
			int alive = 0;
			all_enemy1 = GameObject.FindGameObjectsWithTag("zombie1");
			foreach(GameObject enemy in all_enemy1){
				alive+=1;
			}
			return alive;
		}
		
		public int total_enemy2(){
			int alive = 0;
			all_enemy2 = GameObject.FindGameObjectsWithTag("zombie2");
			foreach(GameObject enemy in all_enemy2){
				alive+=1;
			}
			return alive;
		}
		
		public int total_enemy3(){
			int alive = 0;
			all_enemy3 = GameObject.FindGameObjectsWithTag("zombie3");
			foreach(GameObject enemy in all_enemy3){
				alive+=1;
			}
			return alive;
		}
	}

	/*
	 * Handles weapon switching and firing each frame. Keys 1 to 3 pick a weapon: its model parts
	 * go to layer 0 and the other weapons' parts go to layer 11. While Fire1 is held, the frame
	 * counter rel gates shots by a delay that depends on the weapon. Weapon 1 is an instant
	 * raycast from the camera held in gos that spawns effects and subtracts hp. Weapons 2 and 3
	 * launch rigidbody projectiles along the camera's forward and spend ammo. Update reads gos,
	 * gun and gun2 without checks, so Main or the Inspector must set them first.
	 */
	using UnityEngine;

	public class MessileLauncher : MonoBehaviour {
		
		
		//---этот скрипт целиком отвечает за стрельбу---
		public Rigidbody projectile;
		public int unlim = 0;
		public Rigidbody lazer;
		public int speed = 20;
		public float skos = 0.5f;
		public int current_weapon = 1;
		public GameObject blood_ef;
		//провязка объектов
		public GameObject gos;
		public int rel = 0;
		public int my_rel;
		public GameObject gg;
		public GameObject exp;
		public GameObject smke;
		public GameObject ef_flare;
		public GameObject my_cannon;
		public GameObject hole;
		public int phis = 0;
		public Rigidbody qw;
		public int rocket_ammo = 1000;
		public int plazm_ammo = 1000;
		public Vector3 direct;
		/// <summary>
		/// Bit mask for the shot raycast; 256 is bit 8. After Main inverts it, the ray hits every
		/// layer except 8.
		/// </summary>
		public int layerMask = 256;
		
		public GameObject gun;
		public GameObject gun2;
		
		public GameObject[] all_gun1_part;
		public GameObject[] all_gun2_part;
		public GameObject[] all_gun3_part;
		public GameObject[] all_trup;
		
		public GameObject cur_gun1_part;
		public GameObject cur_gun2_part;
		public GameObject cur_gun3_part;
		
		/// <summary>
		/// Inverts layerMask and looks up the camera and gun objects by tag. Running it twice
		/// restores the original mask.
		/// </summary>
		public void Main(){
			layerMask = ~layerMask;
			gos = GameObject.FindGameObjectWithTag("MainCamera");
			gun = GameObject.FindGameObjectWithTag("gun");
			gun2 = GameObject.FindGameObjectWithTag("gun2");
		}
		
		void Start(){
			// Logs the name given to layer 11, the layer that parts of unselected weapons are
			// moved into.
			Debug.Log(LayerMask.LayerToName(11));
		}
		
		void Update(){
			
			// Each key finds the parts again by tag, so parts created later are included.
			if (Input.GetKeyDown(KeyCode.Alpha1))
            {
				current_weapon = 1;
				
				all_gun1_part = GameObject.FindGameObjectsWithTag("gun1_part");
				foreach(GameObject part in all_gun1_part){
					part.layer = 0;
				}
				
				all_gun2_part = GameObject.FindGameObjectsWithTag("gun2_part");
				foreach(GameObject part in all_gun2_part){
					part.layer = 11;
				}
				
				
				all_gun3_part = GameObject.FindGameObjectsWithTag("gun3_part");
				foreach(GameObject part in all_gun3_part){
					part.layer = 11;
				}
				
            }
			if (Input.GetKeyDown(KeyCode.Alpha2))
            {
				current_weapon = 2;
				
				all_gun1_part = GameObject.FindGameObjectsWithTag("gun1_part");
				foreach(GameObject part in all_gun1_part){
					part.layer = 11;
				}
				
				all_gun2_part = GameObject.FindGameObjectsWithTag("gun2_part");
				foreach(GameObject part in all_gun2_part){
					part.layer = 0;
				}
				
				all_gun3_part = GameObject.FindGameObjectsWithTag("gun3_part");
				foreach(GameObject part in all_gun3_part){
					part.layer = 11;
				}
				
            }
			if (Input.GetKeyDown(KeyCode.Alpha3))
            {
				current_weapon = 3;
				
				
				all_gun3_part = GameObject.FindGameObjectsWithTag("gun3_part");
				foreach(GameObject part in all_gun3_part){
					part.layer = 0;
				}
				
				all_gun2_part = GameObject.FindGameObjectsWithTag("gun2_part");
				foreach(GameObject part in all_gun2_part){
					part.layer = 11;
				}
				
				all_gun1_part = GameObject.FindGameObjectsWithTag("gun1_part");
				foreach(GameObject part in all_gun1_part){
					part.layer = 11;
				}
				
            }
			
			RaycastHit hit = new RaycastHit();
			Vector3 forward = gos.transform.TransformDirection(Vector3.forward);
			Debug.DrawRay(gos.transform.position, forward * 10, Color.green);
			
			// rel counts frames since the last shot, and my_rel is the delay for the current
			// weapon. For example, weapon 1 fires at most once every 7 frames while Fire1 is held.
			rel+=1;
			if(current_weapon==1){my_rel=7;}
			if(current_weapon==2){my_rel=25;}
			if(current_weapon==3){my_rel=15;}
			
			if (Input.GetButton ("Fire1")&&(rel>=my_rel)) {
				rel=0;
				
				//Stroy
				if(current_weapon==1){
					gun.GetComponent<weapon_anim>().go_anim = 1;
					GameObject flare = (GameObject)Instantiate(ef_flare, transform.position, transform.rotation);
					// Parented to the camera so the flare follows view movement.
					flare.transform.parent = gos.transform;
					// The ray is 50 units long and starts at the camera position. Layers excluded
					// by layerMask are not hit.
					if (Physics.Raycast(gos.transform.position, forward, out hit, 50, layerMask)) {
						var hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
						Instantiate(exp, hit.point, hitRotation);
						Instantiate(smke, hit.point, hitRotation);
						// A hole is placed only on objects that are not a named enemy or wall and
						// not on layer 2, Unity's Ignore Raycast layer. Enemies lose 10 hp, and
						// walls get only the explosion and smoke.
						if((hit.collider.gameObject.name != "zombie1")&&(hit.collider.gameObject.name != "zombie2")&&(hit.collider.gameObject.name != "zombie3")&&(hit.collider.gameObject.name != "boss")&&(hit.collider.gameObject.name != "wall1")&&(hit.collider.gameObject.name != "wall2")&&(hit.collider.gameObject.name != "wall3")&&(hit.collider.gameObject.layer != 2)){
							GameObject hole_inst = (GameObject)Instantiate(hole, hit.point, hitRotation);
							hole_inst.transform.Rotate(90, 0, 0);
						}else{
							if(hit.collider.gameObject.name == "zombie1"){
								direct = (hit.collider.gameObject.transform.position - transform.position);
								qw = (Rigidbody)hit.collider.gameObject.GetComponent(typeof(Rigidbody));
								zombie_test my_ai = (zombie_test)hit.collider.gameObject.GetComponent("zombie_test");
								// Each enemy type keeps its hp on its own AI component, fetched by
								// type name.
								my_ai.hp = my_ai.hp - 10;
								hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
								Instantiate(blood_ef, hit.point, hitRotation);
							}
							if(hit.collider.gameObject.name == "zombie2"){
								direct = (hit.collider.gameObject.transform.position - transform.position);
								qw = (Rigidbody)hit.collider.gameObject.GetComponent(typeof(Rigidbody));
								zombie2_ai my_ai = (zombie2_ai)hit.collider.gameObject.GetComponent("zombie2_ai");
								my_ai.hp = my_ai.hp - 10;
								hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
								Instantiate(blood_ef, hit.point, hitRotation);
							}
							if(hit.collider.gameObject.name == "zombie3"){
								direct = (hit.collider.gameObject.transform.position - transform.position);
								qw = (Rigidbody)hit.collider.gameObject.GetComponent(typeof(Rigidbody));
								zombie3_ai my_ai = (zombie3_ai)hit.collider.gameObject.GetComponent("zombie3_ai");
								my_ai.hp = my_ai.hp - 10;
								hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
								Instantiate(blood_ef, hit.point, hitRotation);
							}
							if(hit.collider.gameObject.name == "boss"){
								direct = (hit.collider.gameObject.transform.position - transform.position);
								qw = (Rigidbody)hit.collider.gameObject.GetComponent(typeof(Rigidbody));
								boss_ai my_ai = (boss_ai)hit.collider.gameObject.GetComponent("boss_ai");
								// The boss loses hp like the zombies but spawns no blood effect.
								my_ai.hp = my_ai.hp - 10;
								hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
							}
						}
					} 
				}
				
				
				//Rocket
				if((current_weapon==2)&&(rocket_ammo>0)){
					gun2.GetComponent<weapon2_anim>().go_anim=1;
					// Spawns at the launcher position with the camera's rotation and moves 20
					// units per second along the camera's forward.
					Rigidbody instantiatedProjectile =(Rigidbody)Instantiate(projectile, transform.position, gos.transform.rotation);
					instantiatedProjectile.velocity = gos.transform.TransformDirection(new Vector3(0,0,20));
					instantiatedProjectile.transform.Rotate(90,0,0);
					if(unlim==0){
						// At 10 per shot, the default 1000 gives 100 rockets. The check is only >
						// 0, so a remainder below 10 still fires once. Any unlim value other than
						// 0 skips the cost.
						rocket_ammo-=10;
					}
					// The projectile ignores the root collider of gg and of each object tagged
					// trup when it fires, so it passes through them. Objects tagged later are not
					// covered.
					Physics.IgnoreCollision(instantiatedProjectile.collider, gg.transform.root.collider);
					all_trup = GameObject.FindGameObjectsWithTag("trup");
					foreach(GameObject corpse in all_trup){
						Physics.IgnoreCollision(instantiatedProjectile.collider, corpse.transform.root.collider);
					}
				}
				
				//Plazm Ball
				if((current_weapon==3)&&(plazm_ammo>0)){
					// The plasma animation component is found by object name on every shot.
					GameObject.Find("rukiGun3").GetComponent<weapon3_anim>().go_anim = 1;
					Rigidbody instantiatedProjectile2 = (Rigidbody)Instantiate(lazer, transform.position, gos.transform.rotation);
					instantiatedProjectile2.velocity = gos.transform.TransformDirection(new Vector3(0,0,20));
					Physics.IgnoreCollision(instantiatedProjectile2.collider, gg.transform.root.collider);
					if(unlim==0){
						// At 5 per shot, the default 1000 gives 200 plasma shots.
						plazm_ammo-=5;
					}
					all_trup = GameObject.FindGameObjectsWithTag("trup");
					foreach(GameObject corpse in all_trup){
						Physics.IgnoreCollision(instantiatedProjectile2.collider, corpse.transform.root.collider);
					}
				}
				
				
			}
		}
		
		/// <summary>
		/// Sets every AnimationState on this object's Animation to my_speed converted to float. A
		/// value that cannot be converted throws.
		/// </summary>
		public void anim_speed(object my_speed){
			foreach (AnimationState state in animation){
				state.speed = System.Convert.ToSingle(my_speed);
			}
		}
		
	}

/*
 * Drives a non-player animal through a numeric state machine: idle (0), wandering (1), chasing
 * (2), attacking (3) and dead (-99). Update calls Check_State each frame, but only while
 * isControll is true. The wandering state scans Player_Info.users_info for the nearest player
 * within watch_Distance and starts a chase. Attacks deal damage midway through the attack clip by
 * sending Send_Damage to this object. Damage lowers health, rouses nearby animals of the same
 * kind, and at zero spawns a networked ragdoll through PhotonNetwork and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals : MonoBehaviour {
	
	public bool debugGizmo = true;
	
	public bool passive_flag;
	public int animal_kind;
	
	public bool multiple_Attack;
	
	public float health = 100;
	public float health_Max = 100;
	
	public GameObject BloodEffect;
	
	//Animations
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip attackAnimation;
	public float runAnimationSpeed = 1;
	public float attackAnimationSpeed = 1;
	
	public GameObject ragdoll;
	
	//Movement
	public int status;
	
	public float walk_speed = 1;
	public float run_speed = 2;
	
	public float watch_Distance = 30;
	
	public float attack_range = 45;
	public float attack_Distance = 0.8f;
	
	public float OtherAnimals_Distance = 30;
	
	CharacterController characterController;
	Transform _transform;
	
	float check_time;
	public float idle_time = 3;
	float walk_time = 5;
	public float attack_time = 8;
	public float attack_damage_point = 2;
	
	Vector3 freePosition;
	Transform target;
	
	bool attack_flag, attack_Check_flag;
	
	Quaternion temp_attack_rotation;
	
	//Main_Control
	public bool isControll = false;
	
	
	public virtual void Start() {
		_transform = transform;
		
		// Stops animals from colliding with either ragdoll layer, so a spawned ragdoll does not
		// push live animals around.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Animal"), LayerMask.NameToLayer("Ragdoll"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Animal"), LayerMask.NameToLayer("Ragdoll_No_Eat"), true);
		
		// Keeps the clip timing advancing while off-screen, which Attack depends on for its damage
		// and end checks.
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
	}
	
	public virtual void Update() {
		if(!isControll)
			return;
		
		Check_State();
	}
	
	
	public virtual void Check_State() {
		// The one timer shared by every state; each state transition sets it back to 0.
		check_time += Time.deltaTime;
		
		//Status = IDLE
		if(status == 0) {
			
			if(check_time >= idle_time) {
				status 	= 1;
				check_time = 0;
			
				// Random.Range with ints excludes the upper bound, so the offsets on x and z run
				// from -10 to 9 units.
				freePosition = new Vector3(transform.position.x+Random.Range(-10, 10), _transform.position.y, _transform.position.z+Random.Range(-10, 10));
			}
			else
				Set_Animation(idleAnimation, 1);
		}
		else if(status == 1) {
			
			if(check_time >= walk_time) {
				status = 0;
				check_time = 0;
			}
			else {
				Set_Animation(walkAnimation, 1);
				
				RotateTowardsPosition(freePosition, 120);
				
			    rigidbody.MovePosition(transform.position + transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
			}
		}
		//Animal chasing the target
		else if(status == 2) {
			Chase_Target();
		}
		//Status = ATTACK
		else if(status == 3) {
			Attack();
		}
		
		//Detect enemy
		if(!passive_flag && status == 1)
			Check_Players();
	}
	
	public virtual void Check_Players() {		
		int count = 0;
		foreach(GameObject go in Player_Info.users_info) {
			if(go == null)
				continue;
			
			Vector3 distance = (_transform.position-go.gameObject.transform.position);
			
			if(distance.magnitude > watch_Distance)
				continue;
			
			// Keeps whichever is nearer, the current target or this player, so after the loop
			// target is the closest player in range.
			if(count>0)
				target = Swap_Target(target.gameObject, go.gameObject);
			else
				target = go.gameObject.transform;
				
			count++;
		}
		
		if(count > 0) {
			// check_time is not reset again before Attack, so the first swing comes once
			// attack_time has passed since this point.
			status = 2;
			check_time = 0;
		}
	}
	
	public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1) {
		Vector3 distance_Target_0 = _transform.position-taget_0.gameObject.transform.position;
		Vector3 distance_Target_1 = _transform.position-taget_1.gameObject.transform.position;
		
		// On equal distances the current target is kept.
		GameObject inuse_Target = (distance_Target_0.magnitude <= distance_Target_1.magnitude) ? taget_0 : taget_1;
		
		return inuse_Target.transform;
	}
	
	public virtual void Chase_Target() {
		if(target == null) {
			status = 0;
			target = null;
		}
		else {
			Set_Animation(runAnimation, runAnimationSpeed);
			
			float angle = 180;
			Vector3 fwd = Vector3.zero;
			
			angle = Mathf.Abs(RotateTowardsPosition(target.position, 120));
			
			//Scale move speed based on angle to target
			float speed = Mathf.Clamp01((90 - angle) / 90 );
    		fwd = transform.TransformDirection(Vector3.forward * speed);
			
			rigidbody.MovePosition(transform.position + fwd * run_speed * Time.deltaTime);
			
			
			Vector3 distance = _transform.position-target.position;
			
			// The chase lasts a single frame. If the target is still out of reach, the animal
			// returns to wandering and clears the target.
			if(distance.magnitude <= attack_Distance)
				status = 3;
			else {
				status = 1;
				target = null;
			}
		}
	}
	
	public virtual void Attack() {
		
		if(target == null)
			Attack_End();
		else {
			
			//Rotating toward target
			if(!animation.IsPlaying(attackAnimation.name) && target != null) {
				
				Vector3 localTarget = _transform.InverseTransformPoint(target.position);
				// The angle is scaled by frame time, so each frame turns only a fraction of the
				// way. For example, 30° off at a deltaTime of 0.02 turns 0.6°.
				float targetAngle = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg * Time.deltaTime;
				
				transform.Rotate(0, targetAngle, 0);
				
				// Compares against last frame's rotation. Walk plays while the animal is still
				// turning, and idle plays once it has settled.
				if(temp_attack_rotation != transform.rotation)
					Set_Animation(walkAnimation, 1);
				else if(animation.IsPlaying(walkAnimation.name) || !animation.IsPlaying(attackAnimation.name))
					Set_Animation(idleAnimation, 1);
			}
			
			temp_attack_rotation = transform.rotation;
			
			if(!attack_flag && check_time >= attack_time) {
				check_time = 0;
				
				Set_Animation(attackAnimation, 1);
				
				attack_flag = true;
				attack_Check_flag = false;

				audio.Play();
			}
				
			
			if(target != null) {
				Vector3 distance = _transform.position-target.position;
		
				//Check damage
				if(attack_flag && !attack_Check_flag) {
					// With attack_damage_point at 2, damage lands halfway through the clip; a 1.2
					// s clip hits at 0.6 s. attack_Check_flag limits this to one hit per swing.
					if(animation[attackAnimation.name].time >= animation[attackAnimation.name].length/attack_damage_point) {
						attack_Check_flag = true;
						
						if(multiple_Attack)
							Check_Multiple_Attack();
						else {
							
							
							Debug.Log("distance.magnitude: " + distance.magnitude);
							Debug.Log("attack_Distance: " + attack_Distance);
							Debug.Log("Mathf.Abs( Angle(): " + Mathf.Abs(Angle()) + " / " + attack_range);
							
							if(distance.magnitude <= attack_Distance && Mathf.Abs(Angle()) <= attack_range && target)
								gameObject.SendMessage("Send_Damage", target.gameObject);
						}
					}
				}
				else if(!attack_flag) {
					// Between swings, the attack gives up as soon as the target moves out of
					// reach.
					if(distance.magnitude > attack_Distance)
						Attack_End();
				}
			}
			
			
			if(attack_flag) {
				// Also ends when the clip is no longer playing, for example after a CrossFade to
				// another clip.
				if(animation[attackAnimation.name].time >= animation[attackAnimation.name].length || !animation.IsPlaying(attackAnimation.name) )
					Attack_End();
			}
		}
	}
	
	public virtual void Check_Multiple_Attack() {
		foreach(GameObject go in Player_Info.users_info) {
			if(go == null)
				continue;
			
			Vector3 distance = _transform.position-go.gameObject.transform.position;
			Vector3 relative = _transform.InverseTransformPoint(go.transform.position);
			
			// Hits every player in reach and within attack_range degrees of straight ahead,
			// measured on the horizontal plane.
			if(distance.magnitude <= attack_Distance && Mathf.Abs(Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg) <= attack_range)
				gameObject.SendMessage("Send_Damage", go.gameObject);
		}
	}
	
	//For_Reset
	public virtual void Attack_End() {
		
		status = 0;
		
		check_time = 0;
		
		target = null;
		
		attack_Check_flag = false;
		attack_flag = false;
	}
	
	public virtual void Damage(int _damage) {
		
		// Dead animals ignore further hits, so Death runs once.
		if(status == -99)
			return;
		
		health -= _damage;
		
		// passive_flag is set true before OtherAnimals runs. OtherAnimals finds this animal too,
		// at distance 0, and sets it back to false, so the hit animal also turns aggressive.
		passive_flag = true;
		
		OtherAnimals();
		
		Blood();
		
		if(health <= 0) {
			status = -99;
			health = 0;
			
			Death();
		}
	}
	
	public virtual void Blood() {
		if(BloodEffect)
			Instantiate(BloodEffect, new Vector3(_transform.position.x, _transform.position.y+0.1f, _transform.position.z), _transform.rotation);
	}
	
	public virtual void Death() {
		
		Debug.Log("Death======================");
		
		if(target)
			target.SendMessage("_TriggerExit",SendMessageOptions.DontRequireReceiver);
		
		gameObject.SendMessage("Last_Damage",SendMessageOptions.DontRequireReceiver);
		
                // The ragdoll is spawned as a networked scene object by its prefab name.
                PhotonNetwork.InstantiateSceneObject(ragdoll.name, this._transform.position, this._transform.rotation, 0, null);
                PhotonNetwork.Destroy(gameObject);
	}
	
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
	    Vector3 relative = transform.InverseTransformPoint(targetPos);
	    float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;

	    // Caps turning at rotateSpeed degrees per second; 120 at a deltaTime of 0.02 allows 2.4°
	    // per frame. The returned angle is the full, unclamped heading error.
	    float maxAngle = rotateSpeed * Time.deltaTime;
	    float clampedAngle = Mathf.Clamp(angle, -maxAngle, maxAngle);

	    transform.Rotate(0, clampedAngle, 0);
	    return angle;
	}
	
	public virtual float Angle() {
		Vector3 localTarget = transform.InverseTransformPoint(target.position);
    	return Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
	}
	
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed) {
		
		animation[animation_clip.name].speed = animation_speed;
		
		// Also sets the clip as the component's default before cross-fading to it, with its speed
		// set on the clip's state first.
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}
	
	public virtual void OtherAnimals() {
		Attack_Animals[] animals = FindObjectsOfType(typeof(Attack_Animals)) as Attack_Animals[];
		
		Vector3 distance;
		
		for(int i = 0 ; i <  animals.Length ; i++) {
			// Only animals of the same kind that are currently passive are affected, and only
			// those within OtherAnimals_Distance are made aggressive.
			if(animals[i].animal_kind == animal_kind && animals[i].passive_flag) {
				distance = animals[i].gameObject.transform.position-_transform.position;
			
				if(distance.magnitude <= OtherAnimals_Distance)
					animals[i].passive_flag = false;
			}
		}
	}
	
	public virtual void OnDrawGizmosSelected() {
		if(debugGizmo) {
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere (transform.position, watch_Distance);
		}
	}
}

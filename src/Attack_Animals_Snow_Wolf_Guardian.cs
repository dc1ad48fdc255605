/*
 * Drives a networked boss creature as a per-frame state machine keyed on the integer status: idle,
 * wandering, chasing, attacking and dying (-99). Entering a state resets check_time, so each timer
 * measures time spent in the current state. Update calls Check_State, which runs the current
 * state's step and, while wandering, picks a player to chase; attacks advance through attack_type
 * steps and mostly finish through Attack_End, which clears the target and the attack flags. Damage
 * caps each hit, and on death the Death coroutine plays the death sequence while Check_State
 * destroys the object over the network eight seconds later. An instance not marked as a copy
 * spawns two copies of the prefab every other_self_create_time seconds; copies ignore damage, die
 * on their own after other_self_live_time, and are removed when the original dies.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Snow_Wolf_Guardian : MonoBehaviour {
	
	public bool debugGizmo = true;
	public float debugGizmo_value = 30.0f;
	
	/// <summary>
	/// Start may replace health_Max with a stored value; health starts equal to it, and Damage
	/// lowers it until it reaches 0 at death.
	/// </summary>
	public float health = 100;
	public float health_Max = 100;
	/// <summary>
	/// Set once in Start from health_Max; Damage clamps any larger hit down to this value.
	/// </summary>
	private float damage_max;
	/// <summary>
	/// State code read by Check_State: 0 idle, 1 wander, 2 chase, 3 attack, -99 dying. With any
	/// other value, Check_State only advances its timers.
	/// </summary>
	public int status;
	public float walk_speed = 1.0f;
	public float run_speed = 3.0f;
	public float attack_Distance = 0.8f;
	public GameObject BloodEffect;
	
	private Transform _transform;
	
	public bool isControll = false;
	/// <summary>
	/// Seconds spent in the current state or attack step; state and attack step changes in this
	/// class set it back to 0.
	/// </summary>
	public float check_time = 0.0f;
	
	public AnimationClip jumpAnimation;
	public AnimationClip jump_Start_Animation;
	public AnimationClip roarAnimation;
	
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	/// <summary>
	/// Indexed 0 to 4 by the attack methods (normal, frost wave, frost stakes, jump start, jump
	/// landing). The array therefore needs at least five clips, and each must exist by name in the
	/// Animation component.
	/// </summary>
	public AnimationClip[] attackAnimation;
	public AnimationClip deathAnimation;
	
	public float runAnimationSpeed = 1;
	
	/// <summary>
	/// Idle lasts idle_time seconds, then wandering lasts walk_time seconds, and then the guardian
	/// returns to idle.
	/// </summary>
	private float idle_time = 3;
	private float walk_time = 5;
	private float attack_time = 1;
	
	private Vector3 freePosition;
	private Transform target;
	
	/// <summary>
	/// True once the current attack step has started its animation, so the step's start actions run
	/// on one frame only.
	/// </summary>
	private bool attack_flag = false;
	public int attack_type = 0; //0 Normal, 1 frostWave, 2 frostStakes, 3 Jump
	/// <summary>
	/// True once the mid-animation hit or spawn has fired, so it happens at most once per attack.
	/// </summary>
	private bool attack_Check_flag = false;
	
	private Effect_Sound effect_Sound;
	public float test = 1;
	
	public LayerMask raycastMask;
	
	private GameObject cameraShake;
	
	public GameObject tornadoEffect;
	public GameObject ImpactWave;
	
	/// <summary>
	/// If chasing lasts longer than this many seconds without reaching melee range, a ranged attack
	/// is forced.
	/// </summary>
	private float jump_attack_time = 5;
	
	private int attack_hack_count = 0;
	
	public GameObject frostWave;
	public Transform frostWave_position;
	public GameObject frostStakes;
	
	public GameObject snowBoomEffect;
	
	/// <summary>
	/// Set through Set_On_Other_Self on the two copies spawned by Check_Other_Self; it marks an
	/// instance as a copy.
	/// </summary>
	public bool other_self_flag = false;
	
	public float other_self_create_time = 60.0f;
	public float other_self_live_time = 30.0f;
	/// <summary>
	/// Added to every frame in Check_State; the original uses it as a spawn timer and a copy uses
	/// it as its lifetime.
	/// </summary>
	public float other_self_check_time = 0.0f;
	
	// Use this for initialization
	public virtual void Start () {

		EncryptedPlayerPrefs.keys = new string[]{"ENCRYPTION_KEY_1", "ENCRYPTION_KEY_2", "ENCRYPTION_KEY_3", "ENCRYPTION_KEY_4", "ENCRYPTION_KEY_5", "ENCRYPTION_KEY_6", "ENCRYPTION_KEY_7", "ENCRYPTION_KEY_8", "ENCRYPTION_KEY_9", "ENCRYPTION_KEY_10", "ENCRYPTION_KEY_11", "ENCRYPTION_KEY_12", "ENCRYPTION_KEY_13", "ENCRYPTION_KEY_14", "ENCRYPTION_KEY_15", "ENCRYPTION_KEY_16", "ENCRYPTION_KEY_17", "ENCRYPTION_KEY_18","ENCRYPTION_KEY_19","ENCRYPTION_KEY_20", "ENCRYPTION_KEY_21"};

		// A stored positive value replaces the inspector health_Max; a zero or negative value
		// keeps the inspector value.
		int hp = EncryptedPlayerPrefs.GetInt("SNOW_WOLF_GUARDIAN_HP");

		if(hp > 0)
		{
			health_Max = hp;
			health = health_Max;
		}

		// The per-hit damage cap is 1/500 of max health, but at least 1. For example, 50000 HP caps
		// each hit at 100, so a 250 hit deals 100.
		damage_max = health_Max / 500;

		_transform = transform;
	
		isControll = true;
	
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));

		GameObject respawn_Animals = GameObject.Find("Respawn_Animals");

		// Tells the spawner to stop respawning animals while this guardian lives; Check_State
		// sends true when the original's dying state ends.
		if(respawn_Animals)
			respawn_Animals.SendMessage("Set_Respawn_Animals", false, SendMessageOptions.RequireReceiver);
		
		cameraShake = GameObject.FindWithTag("CameraShake");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!isControll)
			return;
		
		GameObject respawn_Guardian;
		
		// Falling below -1000, or sitting exactly at the origin, moves the guardian to the
		// Respawn_Guardian object if one exists.
		if(_transform.position.y < -1000 || _transform.position == Vector3.zero)
		{
			respawn_Guardian = GameObject.FindWithTag("Respawn_Guardian");
			
			if(respawn_Guardian)
				_transform.position = respawn_Guardian.transform.position;
		}
		
		// Check_State runs first, so other_self_check_time has already been advanced for this
		// frame when Check_Other_Self compares it.
		Check_State();


		this.Check_Other_Self ();
	}

	public virtual void Check_Other_Self ()
	{

		// Only the original spawns copies. Resetting the timer gives one pair every
		// other_self_create_time seconds, for example at 60, 120 and 180 seconds with the default.
		if(other_self_flag == false && other_self_check_time >= other_self_create_time)
		{
			other_self_check_time = 0;

			GameObject spawned_guardian;

			// Copies appear one unit to the left and right and one unit up. Each is marked as a
			// copy at once, so it never spawns copies of its own.
			spawned_guardian = PhotonNetwork.InstantiateSceneObject("Snow Guardian", transform.position + Vector3.left + Vector3.up, transform.rotation, 0, null) as GameObject;

			spawned_guardian.SendMessage("Set_On_Other_Self", SendMessageOptions.RequireReceiver);

			spawned_guardian = PhotonNetwork.InstantiateSceneObject("Snow Guardian", transform.position + Vector3.right + Vector3.up, transform.rotation, 0, null) as GameObject;

			spawned_guardian.SendMessage("Set_On_Other_Self", SendMessageOptions.RequireReceiver);
		}
	}

	public virtual void Check_State ()
	{

		other_self_check_time += Time.deltaTime;

		// A copy dies on its own after other_self_live_time seconds (30 by default), going through
		// the same dying path as a killed guardian.
		if(other_self_flag && status != -99 && other_self_check_time >= other_self_live_time)
		{
			status = -99;
			
			check_time = 0; 
			
			health = 0;

			StartCoroutine_Auto(Death());
		}
	
		check_time += Time.deltaTime;
		
		if(status == 0)
		{
			if(check_time >= idle_time)
			{
				status = 1;
				// Integer Random.Range excludes the maximum, so the offset runs from -100 to 99 on
				// x and z. At walk_speed 1 over the 5 second walk the guardian covers about 5
				// units, so the point mostly just sets a heading.
				freePosition = new Vector3( _transform.position.x + Random.Range(-100, 100), _transform.position.y, _transform.position.z + Random.Range(-100, 100));
				check_time = 0;
				target = null;
				attack_flag = false;
				attack_type = 0;
				attack_Check_flag = false;
				// Being kinematic holds the guardian still while idle; physics is turned back on
				// for walking.
				rigidbody.isKinematic = false;
			}
			
			else
			{
				Set_Animation(idleAnimation, 1);
				rigidbody.isKinematic = true;
			}
		}
			
		else if(status == 1)
		{
			if(check_time >= walk_time)
			{
				status = 0;
				check_time = 0;
			}
			 
			else
			{	
				Set_Animation(walkAnimation, 1);
				
				// Turns at most 180 degrees per second toward the wander point, then steps forward
				// along its current facing.
				RotateTowardsPosition(freePosition, 180);
			
				rigidbody.MovePosition(_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
			}
		}
		
		else if(status == 2)
		{
			Chase_Target();
		}
		
		else if(status == 3)
		{
			Attack();
		}

		else if (status == -99)
		{
			// Eight seconds after entering the dying state the object is removed; only the
			// original re-enables animal respawning.
			if(check_time >= 8.0f)
			{
				if(other_self_flag == false)
				{
					GameObject respawn_animals = GameObject.Find("Respawn_Animals");
					
					if(respawn_animals)
						respawn_animals.SendMessage("Set_Respawn_Animals", true, SendMessageOptions.RequireReceiver);
				}

				PhotonNetwork.Destroy(gameObject);
			}
		}
		
		// Players are only looked for while wandering, after this frame's wander step.
		if(status == 1)
		{
			Check_Players();
		}
	}
	
	/// <summary>
	/// The ray starts 0.1 above the pivot, so a distance of 1 finds ground up to about 0.9 below
	/// the pivot.
	/// </summary>
	public virtual bool Check_Ground (float distance)
	{
		Vector3 direction = _transform.TransformDirection(Vector3.down);
		return Physics.Raycast( _transform.position + Vector3.up * 0.1f, direction, distance, raycastMask);
	}
	
	public virtual void Chase_Target ()
	{
		if(target == null)
		{
			Debug.Log("target=================null");
			// With no target, this enters the attack state. The Attack step then sees the null
			// target and calls Attack_End(1), so the guardian goes back to wandering on the next
			// frame.
			Attack_End(3);
		}
		
		else
		{
			Set_Animation(runAnimation, runAnimationSpeed);
			
			float angle=0;
			Vector3 motion=Vector3.zero;
			
			angle = Mathf.Abs( RotateTowardsPosition(target.position, 360) );
			// Forward speed drops as the facing error grows: 0 degrees moves at full run_speed, 45
			// degrees at half, and 90 or more turns in place.
			float moveRate = Mathf.Clamp01((90 - angle) / 90);
			
			motion = _transform.TransformDirection(Vector3.forward * moveRate);
			
			rigidbody.MovePosition(_transform.position + motion * run_speed * Time.deltaTime);
			
			Vector3 dis = _transform.position - target.position;
			
			if(dis.magnitude <= attack_Distance)
			{
				status = 3;
				check_time = 0;
				// Integer Random.Range excludes the maximum, so only normal (0), frost wave (1) or
				// frost stakes (2) is picked in melee range.
				attack_type = Random.Range(0, 3);
			}
			
			
			else
			{
				if(check_time >= jump_attack_time)
				{
					status = 3;
					check_time = 0;
			
					// If the target is not reached within jump_attack_time, the guardian uses a
					// frost wave when under 30 units away, otherwise the jump chain 3, 4, 5.
					if(dis.magnitude < 30.0f)
						attack_type = 1;
					
					else
						attack_type = 3;
				}
			}
		}
	}
	
	public virtual void Attack ()
	{
		// An attack_type above 5 matches no branch, so nothing happens and the guardian stays in
		// the attack state.
		if(target == null)
			Attack_End(1);
		
		else if(attack_type == 0)
			Attack_Normal();
		
		else if(attack_type == 1)
			Attack_FrostWave();
		
		else if(attack_type == 2)
			Attack_FrostStakes();

		else if(attack_type == 3)
			Attack_Jump_Attack_Start();
	
		else if(attack_type == 4)
			Attack_Jump();
		
		else if(attack_type == 5)
			Attack_Jump_Attack_End();
	}
	
	public virtual void Attack_Normal ()
	{
		// After the full clip length, the attack chains into a frost wave without leaving the
		// attack state. If the animation stops playing before that, Attack_End(0) sends the
		// guardian to idle instead.
		if(check_time >= animation[attackAnimation[0].name].length)
		{
			attack_type = 1;
			
			attack_flag = false;
			attack_Check_flag = false;
			check_time = 0;
		}
		else
		{
			if(attack_flag == false)
			{
				// Snaps to face the target on the first frame, then starts the clip.
				float angle = Angle();
				
				transform.Rotate(0, angle, 0);
				
				Set_Animation(attackAnimation[0], 1);
				
				attack_flag = true;
			}
			else
			{
				if(animation.IsPlaying( animation[attackAnimation[0].name].name ) == false)
				{
					Attack_End(0);
				}
				else
				{
					if(attack_Check_flag == false)
					{
						// The hit is checked once, at half the clip, against a 45 degree wedge on
						// each side of forward.
						if(animation[attackAnimation[0].name].time >= animation[attackAnimation[0].name].length / 2)
						{
							attack_Check_flag = true;
							
							Check_Multiple_Attack(45);
						}
					}
				}
			}
		}
	}
	
	public virtual void Attack_FrostWave ()
	{
		// Ending because the time is up sends the guardian to idle, while the animation stopping
		// first sends it to wandering.
		if(check_time >= animation[attackAnimation[1].name].length)
		{
			Attack_End(0);
		}
		else
		{
			if(attack_flag == false)
			{
				float angle = Angle();
				
				transform.Rotate(0, angle, 0);
				
				Set_Animation(attackAnimation[1], 1);
				
				attack_flag = true;
			}
			else
			{
				if(animation.IsPlaying( animation[attackAnimation[1].name].name ) == false)
				{
					Attack_End(1);
				}
				else
				{
					if(attack_Check_flag == false)
					{
						if(animation[attackAnimation[1].name].time >= animation[attackAnimation[1].name].length / 2)
						{
							Debug.Log("Attack_FrostWave==============================");

							attack_Check_flag = true;
							
							// Spawns the wave and checks melee hits at the same moment.
							Create_FrostWave();

							Check_Multiple_Attack(45);
						}
					}
				}
			}
		}
	}

	public virtual void Create_FrostWave ()
	{
		// Spawned locally with Instantiate, not through PhotonNetwork; the wave is told its owner
		// before Fire is sent.
		GameObject go = Instantiate(frostWave, frostWave_position.position, frostWave_position.rotation) as GameObject;
		go.SendMessage("Set_Parent", gameObject, SendMessageOptions.RequireReceiver);
		go.SendMessage("Fire", SendMessageOptions.RequireReceiver);
	}
	
	public virtual void Attack_FrostStakes ()
	{
		if(check_time >= animation[attackAnimation[2].name].length)
		{
			Attack_End(0);
		}
		else
		{
			if(attack_flag == false)
			{
				float angle = Angle();
				
				transform.Rotate(0, angle, 0);
				
				Set_Animation(attackAnimation[2], 1);
				
				attack_flag = true;
			}
			else
			{
				if(animation.IsPlaying( animation[attackAnimation[2].name].name ) == false)
				{
					Attack_End(1);
				}
				else
				{
					if(attack_Check_flag == false)
					{
						// Dividing by 1.6 fires at 62.5 percent of the clip, for example 1.25 s
						// into a 2 s clip; this attack has no melee check.
						if(animation[attackAnimation[2].name].time >= animation[attackAnimation[2].name].length / 1.6f)
						{
							Debug.Log("Attack_FrostWave==============================");
							
							Create_FrostStakes();
							
							attack_Check_flag = true;
						}
					}
				}
			}
		}
	}
	
	public virtual void Create_FrostStakes ()
	{
		GameObject go = Instantiate(frostStakes, transform.position, transform.rotation) as GameObject;
		go.SendMessage("Set_Parent", gameObject, SendMessageOptions.RequireReceiver);

		effect_Sound.Effect_Sound_Play(0, false);

		// cameraShake comes from the tag lookup in Start.
		cameraShake.SendMessage("Start_Shake", SendMessageOptions.RequireReceiver);
	}
	
	public virtual void Attack_Jump_Attack_Start ()
	{
		// The wind-up waits one second past the clip length. Then the guardian is placed 3 units
		// above the target and the airborne step begins.
		if(check_time >= animation[attackAnimation[3].name].length + 1.0f)
		{
			Debug.Log("Attack_Jump_Attack================================");

			check_time = 0;
			
			attack_flag = false;
			attack_type = 4;
			
			transform.position = target.position + Vector3.up * 3;
		}
		else
		{
			if(attack_flag == false)
			{
				Set_Animation(attackAnimation[3], 1.3f);
				
				attack_flag = true;
				
				// An upward force applied once, on the first wind-up frame.
				rigidbody.AddForce(Vector3.up * 1000);
			}
		}
	}
	
	public virtual void Attack_Jump ()
	{
		// Moves to the landing step when ground is within Check_Ground(1) reach, or after 3
		// seconds even without ground.
		if( Check_Ground(1) || check_time >= 3)
		{
			attack_type = 5;
			check_time = 0;
		}
	}
	
	public virtual void Attack_Jump_Attack_End ()
	{
		// Elapsed time is scaled by the clip's speed, so with speed 2 a 1.5 s clip ends after 0.75
		// s; ending sends the guardian to wander.
		if (check_time * animation[attackAnimation[4].name].speed >= animation[attackAnimation[4].name].length)
		{
			Attack_End(1);		
		} else {

			if(attack_flag == false && !animation.IsPlaying(attackAnimation[4].name))
			{
				attack_flag = true;	
				
				Set_Animation(attackAnimation[4], 2);
				
				Create_SnowBoomEffect();
				
				// The landing hits every player in reach whatever the facing, because an Atan2
				// angle never exceeds 180.
				Check_Multiple_Attack(360);
			}
		}
	}
	
	public virtual void Create_SnowBoomEffect ()
	{
		Instantiate(snowBoomEffect, transform.position, transform.rotation);

		effect_Sound.Effect_Sound_Play(0, false);

		cameraShake.SendMessage("Start_Shake", SendMessageOptions.RequireReceiver);
	}
	
	public virtual void Attack_End (int _status)
	{
		// Clears the target and all attack flags; the argument picks the next status, and a new
		// target must come from Check_Players.
		status = _status;
		
		check_time = 0;
		
		target = null;
		
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
	}
	
	public virtual void Check_Multiple_Attack (int _attack_range)
	{
		
		foreach(GameObject player in Player_Info.users_info)
		{
			if(player == null)
				continue;

			// Skips null entries, players on the Player_1 layer and any object with the same name
			// as this guardian.
			if(player.gameObject.layer.Equals(LayerMask.NameToLayer("Player_1")))
				continue;
			else if(player.gameObject.name == gameObject.name)
				continue;
			
			Vector3 dis = _transform.position - player.gameObject.transform.position;
			Vector3 relative = _transform.InverseTransformPoint(player.transform.position);
			// Angle from forward in degrees: 0 straight ahead, 90 to the right, ±180 behind.
			float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
			
			Debug.Log("distance============== " + dis.magnitude);
			Debug.Log(" Mathf.Abs( angle )============== " + Mathf.Abs( angle ));
			
			// The reach is attack_Distance + 3 and the cone is _attack_range degrees to each player.
			if(dis.magnitude <= attack_Distance + 3 && Mathf.Abs( angle ) <= _attack_range)
			{
				// The damage itself comes from a Send_Damage handler on this same object, which is
				// given the player that was hit.
				gameObject.SendMessage("Send_Damage", player.gameObject);
			}
		}
	}
	
	public virtual void Check_Players ()
	{
		int target_count = 0;
		
		foreach(GameObject player in Player_Info.users_info)
		{

			if(player == null)
				continue;
			
			if(player.gameObject.layer.Equals(LayerMask.NameToLayer("Player_1")))
				continue;
			else if(player.gameObject.name == gameObject.name)
				continue;
			
			// After the first eligible player, each later one has an 8 in 11 chance to be compared
			// with the current target, keeping the nearer. Otherwise it simply replaces the
			// target.
			if(target_count > 0 && Random.Range(0, 11) < 8)
			{
				target = Swap_Target(target.gameObject, player.gameObject);
			}
			 
			else
			{
				target = player.gameObject.transform;
			}
		
			target_count = target_count + 1;
			
			// After each pick there is a 5 in 11 chance (rolls 6 to 10) to stop scanning, so
			// players later in the list are often never considered.
			if(Random.Range(0, 11) > 5)
				break;
		}
		
		// Chasing starts only if some player was picked.
		if(target_count > 0 && target != null)
		{
			Debug.Log("========Check_Players target_count: " + target_count);
			Debug.Log("========Check_Players target: " + target);

			status = 2;
			check_time = 0;
		}
	}

	public virtual void Damage (int _damage)
	{
		// Dying guardians and copies take no damage.
		if(status == -99 || other_self_flag)
			return;
		else if(_damage > damage_max)
			_damage = Mathf.Max(1, (int)damage_max);
	
		health = health - _damage;
		Blood();
		
		if(health <= 0)
		{

			status = -99;

			check_time = 0; 
			
			health = 0;

			StartCoroutine_Auto(Death());
			
			// Only the original's death removes the copies; Set_Destroy on the original returns
			// without acting.
			if(other_self_flag == false)
			{
				Attack_Animals_Snow_Wolf_Guardian[] guardians = (Attack_Animals_Snow_Wolf_Guardian[]) Object.FindObjectsOfType(typeof(Attack_Animals_Snow_Wolf_Guardian));

				for (int i = 0; i < guardians.Length; i++) {
					guardians[i].Set_Destroy();
				}
			}
		}
	}
	
	public virtual void Blood ()
	{
		if (BloodEffect) {
			if (_transform == null)
				return;
			
			Instantiate (BloodEffect, _transform.position + Vector3.up * 0.1f, _transform.rotation);
		}
	}
	
	public virtual IEnumerator Death ()
	{	
		Debug.Log("Death======================");
		rigidbody.isKinematic = true;
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		
		Set_Animation(deathAnimation, 1);
		
		// The death report and reward popup appear only when WOLF_BLOOD is not 1 and this is the
		// original.
		int wolf_blood = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");

		if(wolf_blood != 1 && other_self_flag == false)
		{
			gameObject.SendMessage("Send_Wild_Guardian_Death_Info", SendMessageOptions.RequireReceiver);
		
			GameObject popup_information = MonoBehaviour.Instantiate(Resources.Load("Popup_information"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			
			string message = string.Empty;
			
			if(Application.systemLanguage == SystemLanguage.Korean)
				message = "축하합니다. 스노우 가디언 사냥에 성공하였습니다.";
			
			else if(Application.systemLanguage == SystemLanguage.English)
				message = "Congratulations. You have succeeded in Snow Guardian hunting.";
			
			else if(Application.systemLanguage == SystemLanguage.French)
				message = "Félicitations. Vous avez réussi à chasser un Gardien la neige.";
			
			else if(Application.systemLanguage == SystemLanguage.Russian)
				message = "Поздравляем.  Успели охотиться на снег Страж.";
			
			else if(Application.systemLanguage == SystemLanguage.Italian)
				message = "Congratulazioni. Sei riuscito a cacciare il neve Guardiano.";
			
			else if(Application.systemLanguage == SystemLanguage.Spanish)
				message = "Felicitaciones. Caza del nieve Guardián fue un exito.";
			
			else if(Application.systemLanguage == SystemLanguage.German)
				message = "Kongratulation! Sie haben erfolgreich Schnee Wächter gejagt.";
			
			else if(Application.systemLanguage == SystemLanguage.Portuguese)
				message = "Parabéns. Você conquistou a caça do neve Guardião.";
			
			else if(Application.systemLanguage == SystemLanguage.Turkish)
				message = "Tebrikler kar Guardian avlamayı başardınız";
			
			else if(Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)
				message = "恭喜! 你已經成功獵捕到雪性守护者囉";
			
			else
				message = "Congratulations. You have succeeded in Snow Guardian hunting.";

			popup_information.SendMessage("Set_Label", message, SendMessageOptions.RequireReceiver);
			
			NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, popup_information);
		}
		
		// Waits the death clip length plus 3 seconds. If the clip is 5 seconds or longer,
		// Check_State destroys the object at 8 seconds first, and the coroutine ends with it.
		yield return new WaitForSeconds(animation[deathAnimation.name].length + 3);
		
		rigidbody.isKinematic = false;
		
		CapsuleCollider _capsuleCollider = (CapsuleCollider)gameObject.GetComponentInChildren(typeof(CapsuleCollider));
		// Disables the first CapsuleCollider found on this object or its children.
		_capsuleCollider.enabled = false;
	}
	
	public virtual Transform Swap_Target (GameObject taget_0, GameObject taget_1)
	{
		Vector3 dis_0 = _transform.position - taget_0.gameObject.transform.position;
		Vector3 dis_1 = _transform.position - taget_1.gameObject.transform.position;
		
		// On a tie the first argument wins.
		GameObject result = (dis_0.magnitude <= dis_1.magnitude) ? taget_0 : taget_1;
		
		return result.transform;				
	}

	public virtual float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
		// The turn is limited to rotateSpeed degrees per second. The full unclamped angle is
		// returned so callers can judge the facing error.
		float maxRotation = rotateSpeed * Time.deltaTime;
		
		float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
		
		transform.Rotate(0, clampedAngle, 0);
		
		return angle;
	}
	
	public virtual float Angle ()
	{
		// Returns 0 when there is no target, so the snap turn then does nothing.
		float angle=0;

		if(target != null)
		{
			Vector3 relative = transform.InverseTransformPoint(target.position);
			
			angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
		
		return angle;
	}

	public virtual void Set_Animation (AnimationClip animation_clip, float animation_speed)
	{
		// Sets the speed on the clip's state, makes the clip the default, then cross-fades to it.
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}

	public virtual void Set_On_Other_Self ()
	{
		other_self_flag = true;
	}

	public virtual void Set_Destroy ()
	{
		// Only copies are destroyed; the original ignores this call.
		if(other_self_flag == false)
			return;
			
		PhotonNetwork.Destroy(gameObject);
	}

	//Debug
	public virtual void OnDrawGizmosSelected()
	{
		
	}

}

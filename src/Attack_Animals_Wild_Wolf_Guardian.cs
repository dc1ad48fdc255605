/*
 * Runs a networked wolf-guardian enemy as a state machine on an integer status: 0 idles, 1
 * wanders, 2 chases, 3 attacks, and -99 is dead and waits to be removed. Start loads the maximum
 * health from encrypted prefs and records the spawn point. Update calls Check_State only while
 * isControll is set. While wandering, Check_Players picks a player inside the leash radius around
 * the spawn point, and Chase_Target and Attack then drive movement, animation and damage checks.
 * Damage lowers health, and the Death coroutine finally enables the dissolve, which ends in a
 * PhotonNetwork.Destroy call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Wild_Wolf_Guardian : MonoBehaviour
{
    public bool debugGizmo = true;
    /// <summary>
    /// Leash radius around init_position, used both by Check_Player_Exception and by the editor
    /// gizmo.
    /// </summary>
    public float debugGizmo_value = 30f;
	
	public float health = 100;
	public float health_Max = 100;
	/// <summary>
	/// Derived from health_Max in Start; Damage uses it as the per-hit cap.
	/// </summary>
	private float damage_max;


	/// <summary>
	/// Holds the state code (0, 1, 2, 3 or -99); Check_State branches on it every frame.
	/// </summary>
	public int status;
	public float walk_speed = 1f;
	public float run_speed = 3f;
	
	public float attack_Distance = 0.8f;
	public float attack_range = 45f;
	public GameObject BloodEffect;

	private Transform _transform;

	public ExtraShaders_Dissolve dissolve;
	public bool isControll;
	
	/// <summary>
	/// Seconds spent in the current state, reset to 0 on every state change so each state measures
	/// its own duration.
	/// </summary>
	public float check_time;
	
	//----------------------------------------------
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	
	/// <summary>
	/// Index 0 is the head-butt clip and index 1 is the jump clip, so the array needs at least two
	/// entries.
	/// </summary>
	public AnimationClip[] attackAnimation;	
	
	public AnimationClip deathAnimation;	
	
	public float runAnimationSpeed = 1;
	
	private float idle_time = 3;
	private float walk_time = 5;
	private float attack_time = 1;
	
	private Vector3 freePosition;
	private Transform target;	
	
	private bool attack_flag;
	/// <summary>
	/// 0 selects the head-butt and 1 the jump; Check_Players chooses it from the distance to the
	/// target.
	/// </summary>
	private int attack_type;
	
	/// <summary>
	/// Makes sure one attack swing runs the hit check at most once.
	/// </summary>
	private bool attack_Check_flag;
	
	private Effect_Sound effect_Sound;
	
	/// <summary>
	/// Spawn point, taken from the object tagged Respawn_Guardian; it stays Vector3.zero when no
	/// such object exists.
	/// </summary>
	private Vector3 init_position;
	public virtual void Start ()
	{
		GameObject nav_Target = GameObject.FindWithTag("Respawn_Guardian");

        if (nav_Target)
            init_position = nav_Target.transform.position;
		
		// The 21-entry key table must be filled before EncryptedPlayerPrefs.GetInt is called.
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "ENCRYPTION_KEY_PLACEHOLDER_01";
        EncryptedPlayerPrefs.keys[1] = "ENCRYPTION_KEY_PLACEHOLDER_02";
        EncryptedPlayerPrefs.keys[2] = "ENCRYPTION_KEY_PLACEHOLDER_03";
        EncryptedPlayerPrefs.keys[3] = "ENCRYPTION_KEY_PLACEHOLDER_04";
        EncryptedPlayerPrefs.keys[4] = "ENCRYPTION_KEY_PLACEHOLDER_05";
		EncryptedPlayerPrefs.keys[5] = "ENCRYPTION_KEY_PLACEHOLDER_06";
        EncryptedPlayerPrefs.keys[6] = "ENCRYPTION_KEY_PLACEHOLDER_07";
        EncryptedPlayerPrefs.keys[7] = "ENCRYPTION_KEY_PLACEHOLDER_08";
        EncryptedPlayerPrefs.keys[8] = "ENCRYPTION_KEY_PLACEHOLDER_09";
        EncryptedPlayerPrefs.keys[9] = "ENCRYPTION_KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[10] = "ENCRYPTION_KEY_PLACEHOLDER_11";
        EncryptedPlayerPrefs.keys[11] = "ENCRYPTION_KEY_PLACEHOLDER_12";
        EncryptedPlayerPrefs.keys[12] = "ENCRYPTION_KEY_PLACEHOLDER_13";
        EncryptedPlayerPrefs.keys[13] = "ENCRYPTION_KEY_PLACEHOLDER_14";
        EncryptedPlayerPrefs.keys[14] = "ENCRYPTION_KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[15] = "ENCRYPTION_KEY_PLACEHOLDER_16";
        EncryptedPlayerPrefs.keys[16] = "ENCRYPTION_KEY_PLACEHOLDER_17";
        EncryptedPlayerPrefs.keys[17] = "ENCRYPTION_KEY_PLACEHOLDER_18";
        EncryptedPlayerPrefs.keys[18] = "ENCRYPTION_KEY_PLACEHOLDER_19";
        EncryptedPlayerPrefs.keys[19] = "ENCRYPTION_KEY_PLACEHOLDER_20";
        EncryptedPlayerPrefs.keys[20] = "ENCRYPTION_KEY_PLACEHOLDER_21";
		
		int wild_wolf_guardian_hp = EncryptedPlayerPrefs.GetInt("WILD_WOLF_GUARDIAN_HP");
		// A stored value of 0 or less keeps the Inspector default of 100.
		if(wild_wolf_guardian_hp > 0)
		{
			health_Max = wild_wolf_guardian_hp;
			health = health_Max;
		}
		// This is the cap on a single hit, e.g. health_Max 50000 allows at most 100 per hit.
		// Damage truncates it to int, but lets at least 1 through.
		damage_max = health_Max/500;
		
        _transform = transform;
        // Stays off until Death enables it; the dead branch of Check_State then watches its
        // m_fTime.
        dissolve.enabled = false;


        effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		
		
		GameObject respawn_Animals = GameObject.Find("Respawn_Animals");
    	if(respawn_Animals)
    		respawn_Animals.SendMessage("Set_Respawn_Animals" ,false, SendMessageOptions.DontRequireReceiver);
    }




	
	 public virtual void Update () 
	 { 
	 	if(!isControll) return;
	 	
	 	// Puts the guardian back at its spawn point if it falls or flies past ±100 on y, or if it
	 	// sits exactly at the origin.
	 	if(_transform.position.y < -100 || _transform.position.y > 100 || _transform.position == Vector3.zero)
			transform.position = init_position;
		
		
	 	Check_State();
	 }
	 
	 
	 public virtual void Check_State()
	 {
	 	check_time += Time.deltaTime;
	 	
	 	 if(status == 0)
		 {
			if(check_time >= idle_time)
			{
				status = 1;
				
			    // Integer Random.Range gives offsets from -10 to 9 on x and z, so the wander goal
			    // lies within about 10 units.
			    freePosition = new Vector3(_transform.position.x + Random.Range(-10, 10), 
		    					_transform.position.y, _transform.position.z + Random.Range(-10, 10));

				check_time = 0;
		    	
		    	target = null;
		    	attack_flag = false;
		    	attack_type = 0;
		    	attack_Check_flag = false;
			}
			else
			{
				Set_Animation(idleAnimation, 1);
				
				// Moving to its own position keeps the rigidbody in place while it idles.
				rigidbody.MovePosition(_transform.position);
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
				
				RotateTowardsPosition(freePosition, 180);
				
            	// Moves along the current facing while RotateTowardsPosition turns it at 180
            	// degrees per second, so the wolf walks in an arc toward freePosition.
            	rigidbody.MovePosition(_transform.position + (_transform.TransformDirection (Vector3.forward)) * walk_speed * Time.deltaTime);	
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
		else if(status == -99)
		{
			// Removes the body when the dissolve is almost finished, or after 60 seconds as a
			// fallback; Damage reset check_time at death.
			if(dissolve.m_fTime >= 0.9f || check_time >= 60)
			{
        		GameObject respawn_Animals = GameObject.Find("Respawn_Animals");
            	if(respawn_Animals)
            		respawn_Animals.SendMessage("Set_Respawn_Animals" ,true, SendMessageOptions.DontRequireReceiver);
				
				PhotonNetwork.Destroy(gameObject);
			}
		}
		
		// Players are only looked for while wandering, so an idle, chasing or attacking wolf does
		// not pick a new target here.
		if(status == 1) Check_Players();
	 }

	// Chasing the player
	 public virtual void Chase_Target()
	 {	 
		if(target == null)
		{
			Attack_End(0);
		}
		else
		{
			if(Check_Player_Exception(target.transform.position))
			{
				// A target that leaves the leash radius around the spawn point makes the wolf give
				// up and go idle.
				Attack_End(0);
			}
			else
			{
				Set_Animation(runAnimation, runAnimationSpeed);
				float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
				// Forward speed drops as the target moves off-axis: angle 0 gives 1, 45 gives 0.5,
				// and 90 or more gives 0, so the wolf turns in place first.
				float speed = Mathf.Clamp01((90 - angle) / 90);
				
				Vector3 direction = _transform.TransformDirection(Vector3.forward * speed);
				
		    	rigidbody.MovePosition(_transform.position + direction * run_speed * Time.deltaTime);
				
				Vector3 worldDeltaPosition = _transform.position - target.position;
				
				int distance_ = 0;
				// A jump attack starts from up to 10 units farther away, so with the default
				// values it begins within 10.8 instead of 0.8.
				if(attack_type == 1) distance_ = 10;
				
			    if(attack_Distance + distance_ >= worldDeltaPosition.magnitude)
			    {
			    	effect_Sound.Effect_Sound_Stop();
					
					status = 3;
					check_time = 0;
				}
				else
				{
					status = 2;
					check_time = 0;
				} 
			}
		}
	 }
	 
	 
	 public virtual void Attack()
	 {
		if(target == null)
		{
			Attack_End(0);
		}
		else
		{
			if(attack_type == 0)
			{
				Attack_Head_Butting();
			}
			else if(attack_type == 1)
			{
				Attack_Jump();
			}
		}
	 }	 
	 
	 public virtual void Attack_Jump()
	 {
		Debug.Log("Attack_Jump: "+attack_flag);
	    // Ends the jump once check_time passes the clip length and goes back to wandering (status
	    // 1).
	    if(check_time >= animation[attackAnimation[1].name].length)
		{
    		Attack_End(1);
    	}
    	else if(!attack_flag)
    	{
    		Set_Animation(attackAnimation[1], 1);
    		
    		effect_Sound.Effect_Sound_Play_isPlaying(1, false);
    			
    		attack_flag = true;
    	}
    	else if(!animation.IsPlaying(attackAnimation[1].name))
    	{
    		Attack_End(1);
    	}
    	else
    	{
    		// Keeps steering and moving toward the target for the first part of the clip, up to
    		// length/1.2, which is 1.0 s for a 1.2 s clip.
    		if(animation[attackAnimation[1].name].time <= animation[attackAnimation[1].name].length/1.2f)
    		{
    			float angle = 180;
    			Vector3 attack_direction = Vector3.zero;
    			if(target != null)
    			{
    				angle = Mathf.Abs(RotateTowardsPosition(target.position, 120));
					attack_direction = _transform.TransformDirection(Vector3.forward * Mathf.Clamp01((90 - angle) / 90));
    			}
				
		    	rigidbody.MovePosition(_transform.position + attack_direction * run_speed * Time.deltaTime);
    		}		

    		// The hit check runs once, as soon as the clip time reaches length/1.2. It uses the
    		// plain attack_Distance, without the extra 10 used to start the jump.
    		if(!attack_Check_flag && animation[attackAnimation[1].name].time >= animation[attackAnimation[1].name].length/1.2f)
    		{
    			Debug.Log("Attack_Jump==============================");
    			attack_Check_flag = true;
    			Check_Multiple_Attack();
    		}
    	}
	 }
	 
	 public virtual void Attack_Head_Butting()
	 {
		Vector3 relative = _transform.InverseTransformPoint(target.position);
 		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg; 
			// Turns the full angle at once, so during a head-butt the wolf faces the target
			// exactly every frame.
			_transform.Rotate(0, angle, 0);
		
		 // The head-butt lasts attack_time (1 s) of check_time, then the wolf goes idle through
		 // Attack_End(0).
		 if(attack_time >= check_time)
		 {
		 	Set_Animation(attackAnimation[0], 1);
		 		
			if(!attack_flag)
    			effect_Sound.Effect_Sound_Play_isPlaying(1, false);
    		
    		attack_flag = true;
		 	
		 	// Hits are checked once, when the head-butt clip reaches its halfway point.
		 	if(!attack_Check_flag && animation[attackAnimation[0].name].time >= animation[attackAnimation[0].name].length/2)
    		{
    			attack_Check_flag = true;
    			Check_Multiple_Attack();
    		}
		 }
		 else
			Attack_End(0);
	 }
	 
	 
	 /// <summary>
	 /// Clears target and all attack flags so the next chase starts fresh; _status gives the state
	 /// to return to (0 idle, 1 wander).
	 /// </summary>
	 public virtual void Attack_End(int _status)
	 {
			status = _status;
			check_time = 0;
		
			target = null;
	    	attack_flag = false;
	    	attack_type = 0;
	    	attack_Check_flag = false;
		
		effect_Sound.Effect_Sound_Stop();
	 }
	 
	 public virtual void Check_Multiple_Attack()
	 {
	 	// Every valid player within attack_Distance and inside the angle to that player is hit.
	 	foreach (GameObject user_info in Player_Info.users_info) 
	 	{
	 		
	 		if(user_info == null)
			  continue;
			
			// Players on the Player_2 layer are never hit; the same filter is used in
			// Check_Players.
			if(user_info.gameObject.layer.Equals(LayerMask.NameToLayer("Player_2")))
			  continue;
			
			 Vector3 worldDeltaPosition = _transform.position - user_info.gameObject.transform.position;
			 Vector3 relative = _transform.InverseTransformPoint(user_info.transform.position);
			 float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
	        
	        Debug.Log("distance============== "+worldDeltaPosition.magnitude);
			Debug.Log(" Mathf.Abs( angle )============== "+Mathf.Abs( angle));
	        if (worldDeltaPosition.magnitude <= attack_Distance && Mathf.Abs( angle ) <= attack_range)
	        {
	         	// Damage itself comes from a Send_Damage receiver on this same GameObject, which
	         	// gets the player object as its argument.
	         	gameObject.SendMessage("Send_Damage", user_info.gameObject);
	        }
	    }
	 }
	 
	 public virtual bool Check_Player_Exception(Vector3 _target)
	 {
		// True means outside the leash: farther than debugGizmo_value (30 by default) from the
		// spawn point.
		if((_target - init_position).magnitude <= debugGizmo_value)
		{
			return false;
		}
		else
		{			
			return true;
		}
	 }
	 
	 public virtual void Check_Players()
	 {
	 	// A jump attack that already has a target is not retargeted.
	 	if(attack_type == 1 && target != null) return;
	 	
	 	int attack_target = 0;
	 	
	 	foreach (GameObject user_info in Player_Info.users_info) 
	 	{
		 	if(user_info == null)
			  continue;
			
			if(user_info.gameObject.layer.Equals(LayerMask.NameToLayer("Player_2")))
			  continue;
			
			if(user_info.gameObject.transform.name == gameObject.transform.name) 
				continue;
			
			if(Check_Player_Exception(user_info.transform.position))
			{
				continue;
			}
			
			if(attack_target > 0)
			{
				// After the first valid player, Swap_Target keeps whichever of the two is closer.
				target = Swap_Target(target.gameObject, user_info.gameObject);
			}	
			else
			{
				target = user_info.gameObject.transform;
			}	
			    
			    attack_target++;
			    
			    // Random.Range(0, 11) returns 0 to 10, so the scan stops after each accepted
			    // player with a chance of 5 in 11, about 45%. Later players may then never be
			    // compared.
			    if(UnityEngine.Random.Range(0, 11) > 5)
			    	break;
		}   
		
		if(attack_target > 0 && target != null)
		{
			 status = 2;
	 		 check_time = 0;

			 Vector3 worldDeltaPosition = _transform.position - target.position;  
			
		     Debug.Log("===========distance: "+worldDeltaPosition.magnitude);
		     Debug.Log("===========target: "+target);
			
			// Targets closer than 30 units get the head-butt; those 30 or more away get the jump.
			if(worldDeltaPosition.magnitude < 30.0f)
				attack_type = 0;
			else
				attack_type = 1;
				
				
			effect_Sound.Effect_Sound_Play_isPlaying(0, true);
		}
	 }
	 
	 
	 public virtual void Damage(int _damage)
	 {
	 	if(status == -99)
			return;
		
		// A hit of 250 against a damage_max of 100 becomes 100; the Mathf.Max keeps a capped hit
		// at no less than 1.
		if(_damage > damage_max)
			_damage = Mathf.Max(1, (int)damage_max);
		
	 	health -= _damage;
	 	
		Blood();
		
		 if(health <= 0)
		{
	 		// Entering -99 makes Check_State only watch for removal, and later Damage calls are
	 		// ignored.
	 		status = -99;
			check_time = 0;
		    
		     health = 0;

        // StartCoroutine_Auto starts the Death coroutine, which handles the effects and the
        // delayed dissolve.
        StartCoroutine_Auto(Death ());
		}
	 }	 
	 
	 public virtual void Blood()
	 {
	 	if(BloodEffect)
		{
		    if ( _transform == null ) 
		        return ;

		    // Spawns the blood effect 0.1 units above the wolf's pivot, using the wolf's rotation.
		    Instantiate( BloodEffect, _transform.position + Vector3.up * 0.1f, _transform.rotation ) ;
	     }
	 }
	 
	 public virtual IEnumerator Death()
	 {
	    	Debug.Log("Death======================");
	    	// A kinematic body stops any further physics movement; the layer and tag change mark
	    	// the object as a corpse.
	    	rigidbody.isKinematic = true;
			
			gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
	    	
	    	gameObject.tag = "Ragdoll";
			
    		effect_Sound.Effect_Sound_Play(2, false);

            Set_Animation(deathAnimation, 0.3f);


            int wolf_blood = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");
			// The kill message and popup are skipped only when the WOLF_BLOOD pref equals 2.
			if(wolf_blood != 2)
			{
	            gameObject.SendMessage("Send_Wild_Guardian_Death_Info", SendMessageOptions.DontRequireReceiver);
	                       	
	        	GameObject popup_information = Instantiate(Resources.Load("Popup_information"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
	    	 	
	    	 	string message = string.Empty;
	 			
				if(Application.systemLanguage == SystemLanguage.Korean)
					message = "축하합니다. 와일드 가디언 사냥에 성공하였습니다.";
				else if(Application.systemLanguage == SystemLanguage.English)
					message = "Congratulations. You have succeeded in Wild Guardian hunting.";
				else if(Application.systemLanguage == SystemLanguage.French)
					message = "Félicitations. Vous avez réussi à chasser un Gardien sauvage.";
				else if(Application.systemLanguage == SystemLanguage.Russian)
					message = "Поздравляем.  Успели охотиться на Дикий Страж.";
				else if(Application.systemLanguage == SystemLanguage.Italian)
					message = "Congratulazioni. Sei riuscito a cacciare il selvaggio Guardiano.";
				else if(Application.systemLanguage == SystemLanguage.Spanish)
					message = "Felicitaciones. Caza del Salvaje Guardián fue un exito.";
				else if(Application.systemLanguage == SystemLanguage.German)
					message = "Kongratulation! Sie haben erfolgreich Wilde Wächter gejagt.";
				else if(Application.systemLanguage == SystemLanguage.Portuguese)
					message = "Parabéns. Você conquistou a caça do selvagem Guardião.";
				else if(Application.systemLanguage == SystemLanguage.Turkish)
					message = "Tebrikler Vahşi Guardian avlamayı başardınız";
				else if(Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)
					message = "恭喜! 你已經成功獵捕到野性守护者囉";
				else
					message = "Congratulations. You have succeeded in Wild Guardian hunting.";
				
				popup_information.SendMessage("Set_Label", message, SendMessageOptions.DontRequireReceiver);
				
				NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, popup_information);
			}
               
            // The wait uses the clip length at normal speed plus 3 seconds; the clip itself was
            // started at 0.3 speed.
            yield return new WaitForSeconds(animation[deathAnimation.name].length + 3.0f);

            dissolve.enabled = true;
	 }
	 
	 public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
	 {
	 	Vector3 worldDeltaPosition_0 = _transform.position - taget_0.gameObject.transform.position;
	 	Vector3 worldDeltaPosition_1 = _transform.position - taget_1.gameObject.transform.position;
	 	
	 		GameObject target = null;
	 	
	 	// On a tie the first target is kept.
	 	if(worldDeltaPosition_0.magnitude <= worldDeltaPosition_1.magnitude)
	 		target = taget_0;
	 	else
	 		target = taget_1;
		
		return target.transform;
	 }	 

	 
	 public virtual float RotateTowardsPosition(Vector3 targetPos,float rotateSpeed) 
	 {
		Vector3 relative = transform.InverseTransformPoint (targetPos);
		
			float angle = Mathf.Atan2 (relative.x, relative.z) * Mathf.Rad2Deg; 
			float maxRotation = rotateSpeed*Time.deltaTime;
			float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
		
				transform.Rotate (0, clampedAngle, 0);
		
		// Returns the full signed angle to the target, not the clamped step. At 360 deg/s and 60
		// fps a single step turns at most 6 degrees.
		return angle;
	 }
		
	
	 public virtual float Angle()
	 {
			Vector3 relative = transform.InverseTransformPoint (target.position);
 			float angle = Mathf.Atan2 (relative.x, relative.z) * Mathf.Rad2Deg; 

            return angle;
 	 }

	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
        // Sets the speed on the clip's state before cross-fading. Calling this again each frame
        // with the same clip keeps it playing and does not restart it.
        animation[animation_clip.name].speed = animation_speed;
        animation.clip = animation_clip; 
        animation.CrossFade(animation_clip.name);
	}
	
    
    public virtual void OnDrawGizmosSelected()
    {
        if (debugGizmo)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(init_position, debugGizmo_value);
        }
    }
}

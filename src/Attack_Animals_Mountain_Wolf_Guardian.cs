/*
 * Drives a networked boss creature as a per-frame state machine keyed on the integer status, which
 * Update advances through Check_State while isControll is set. The boss drops in (push down, wait
 * for ground, landing slam, roar), then alternates idle and wandering. While wandering it picks a
 * player, chases, and on reaching range runs the attack routine that attack_type selects.
 * check_time is one shared timer that every transition zeroes, while attack_flag and
 * attack_Check_flag make each swing start its clip once and deal its hit once. Damage lowers
 * health under a per-hit cap, and at zero the Death coroutine and the -99 state tear the boss
 * down.
 */
using System.Collections;

[System.Serializable]
public class Attack_Animals_Mountain_Wolf_Guardian : UnityEngine.MonoBehaviour
{
	public bool debugGizmo;

	public float debugGizmo_value;

	public float health;

	public float health_Max;

	/// <summary>
	/// Per-hit damage cap, set in Start from health_Max; Damage lowers any larger hit to it.
	/// </summary>
	private float damage_max;

	/// <summary>
	/// State code read by Check_State: -1 drop, 0 wait for ground, 1 landing slam, 2 roar, 3 idle,
	/// 4 wander, 5 chase, 6 attack, 7 roar before a spin, -99 dead. It starts at -1, so every spawn
	/// begins with the drop sequence.
	/// </summary>
	public int status;

	public float walk_speed;

	public float run_speed;

	public float attack_Distance;

	public UnityEngine.GameObject BloodEffect;

	private UnityEngine.Transform _transform;

	public bool isControll;

	/// <summary>
	/// Seconds spent in the current state. Each state measures its own duration against it, so it
	/// must be zeroed whenever status changes, or the next state would end early.
	/// </summary>
	public float check_time;

	public UnityEngine.AnimationClip jumpAnimation;

	public UnityEngine.AnimationClip jump_Start_Animation;

	public UnityEngine.AnimationClip roarAnimation;

	public UnityEngine.AnimationClip idleAnimation;

	public UnityEngine.AnimationClip walkAnimation;

	public UnityEngine.AnimationClip runAnimation;

	public UnityEngine.AnimationClip[] attackAnimation;

	public UnityEngine.AnimationClip deathAnimation;

	public float runAnimationSpeed;

	private float idle_time;

	private float walk_time;

	private float attack_time;

	/// <summary>
	/// Wander destination chosen on leaving idle, offset up to 10 units on x and z at the current
	/// height.
	/// </summary>
	private UnityEngine.Vector3 freePosition;

	private UnityEngine.Transform target;

	/// <summary>
	/// True once the current attack clip has been started, so the start branch runs once per swing.
	/// </summary>
	private bool attack_flag;

	/// <summary>
	/// Selected attack routine: 0 normal, 1 hack, 2 spin, 3 front spin, 4 jump, 5 recover.
	/// Mountain_Guardian_Roar also reads it to choose between attacking and wandering.
	/// </summary>
	public int attack_type;

	/// <summary>
	/// True once the current swing has dealt its hit, so damage lands once per swing rather than on
	/// every frame past the hit point.
	/// </summary>
	private bool attack_Check_flag;

	private Effect_Sound effect_Sound;

	public float test;

	public UnityEngine.LayerMask raycastMask;

	private UnityEngine.GameObject cameraShake;

	public UnityEngine.GameObject tornadoEffect;

	public UnityEngine.GameObject ImpactWave;

	/// <summary>
	/// Seconds of chasing after which the boss uses a jump attack instead of waiting to reach
	/// range.
	/// </summary>
	private float jump_attack_time;

	/// <summary>
	/// Hack swings still to play. Attack_Hack counts it down and moves on to the recover attack
	/// when it runs out.
	/// </summary>
	private int attack_hack_count;

	public Attack_Animals_Mountain_Wolf_Guardian()
	{
		debugGizmo = true;
		debugGizmo_value = 30f;
		health = 100;
		health_Max = 100;
		status = -1;
		walk_speed = 1f;
		run_speed = 3f;
		attack_Distance = 0.8f;
		runAnimationSpeed = 1f;
		idle_time = 3;
		walk_time = 5;
		attack_time = 1;
		test = 1;
		jump_attack_time = 5;
	}

	public virtual void Start()
	{
		EncryptedPlayerPrefs.keys = new string[] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5", "KEY_PLACEHOLDER_6", "KEY_PLACEHOLDER_7", "KEY_PLACEHOLDER_8", "KEY_PLACEHOLDER_9", "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15", "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21" };
		// A stored HP above zero replaces the default of 100 for both max and current health; zero
		// or less keeps the default.
		int mountain_wolf_guardian_hp = EncryptedPlayerPrefs.GetInt("MOUNTAIN_WOLF_GUARDIAN_HP");
		if (mountain_wolf_guardian_hp > 0)
		{
			health_Max = mountain_wolf_guardian_hp;
			health = health_Max;
		}
		// Caps each hit so the boss takes at least 500 hits to kill (fewer below 500 HP, where each
		// hit takes 1). With a stored HP of 50000 the cap is 100 per hit. The cast to int in Damage
		// truncates the cap, but at least 1 gets through.
		damage_max = health_Max / 500f;
		_transform = transform;
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		// Sends false to a "Respawn_Animals" object if one exists; the -99 state sends it true
		// just before the boss is destroyed.
		UnityEngine.GameObject respawn_Animals = UnityEngine.GameObject.Find("Respawn_Animals");
		if (respawn_Animals)
		{
			respawn_Animals.SendMessage("Set_Respawn_Animals", false, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
		cameraShake = UnityEngine.GameObject.FindWithTag("CameraShake");
	}

	public virtual void Update()
	{
		if (!isControll)
		{
			return;
		}
		// Teleports the boss to a "Respawn_Guardian"-tagged object when it is more than 100 units
		// above or below the origin, or sits exactly at the origin. Without such an object nothing
		// happens.
		if ((_transform.position.y < -100 || _transform.position.y > 100 || _transform.position == UnityEngine.Vector3.zero) && UnityEngine.GameObject.FindWithTag("Respawn_Guardian"))
		{
			_transform.position = UnityEngine.GameObject.FindWithTag("Respawn_Guardian").transform.position;
		}
		Check_State();
	}

	public virtual void Check_State()
	{
		check_time += UnityEngine.Time.deltaTime;
		if (status == -1)
		{
			// One downward impulse drops the boss, and state 0 then waits for it to land.
			rigidbody.AddForce(UnityEngine.Vector3.down * 3000);
			status = 0;
		}
		else if (status == 0)
		{
			// Leaves the wait on a ground hit within 1 unit or after 3 seconds, so a missed ground
			// check cannot stall the boss.
			if (Check_Ground(1) || check_time >= 3f)
			{
				status = 1;
				check_time = 0;
			}
		}
		else if (status == 1)
		{
			// The landing clip and its effects start on the first frame of state 1, and the state
			// ends once check_time passes the clip length.
			if (check_time >= animation[jumpAnimation.name].length)
			{
				status = 2;
				check_time = 0;
			}
			else if (!animation.IsPlaying(jumpAnimation.name))
			{
				Set_Animation(jumpAnimation, 1);
				UnityEngine.Object.Instantiate(tornadoEffect, transform.position, transform.rotation);
				effect_Sound.Effect_Sound_Play(0, false);
				cameraShake.SendMessage("Start_Shake", UnityEngine.SendMessageOptions.DontRequireReceiver);
				// A range of 360 passes every angle, so the slam hits each eligible player within
				// reach.
				Check_Multiple_Attack(360);
			}
		}
		else if (status == 2)
		{
			Mountain_Guardian_Roar();
		}
		else if (status == 3)
		{
			if (check_time >= idle_time)
			{
				status = 4;
				// Random.Range with ints excludes the upper bound, so each offset lies between -10
				// and 9.
				freePosition = new UnityEngine.Vector3(_transform.position.x + UnityEngine.Random.Range(-10, 10), _transform.position.y, _transform.position.z + UnityEngine.Random.Range(-10, 10));
				check_time = 0;
				target = null;
				attack_flag = false;
				attack_type = 0;
				attack_Check_flag = false;
				// Idle makes the body kinematic so it stands still. This restores physics before
				// walking.
				rigidbody.isKinematic = false;
			}
			else
			{
				Set_Animation(idleAnimation, 1);
				rigidbody.isKinematic = true;
			}
		}
		else if (status == 4)
		{
			if (check_time >= walk_time)
			{
				status = 3;
				check_time = 0;
			}
			else
			{
				Set_Animation(walkAnimation, 1);
				// The boss turns at most 180 degrees per second while always stepping forward, so
				// it walks in an arc toward the destination.
				RotateTowardsPosition(freePosition, 180);
				rigidbody.MovePosition(_transform.position + _transform.TransformDirection(UnityEngine.Vector3.forward) * walk_speed * UnityEngine.Time.deltaTime);
			}
		}
		else if (status == 5)
		{
			Chase_Target();
		}
		else if (status == 6)
		{
			Attack();
		}
		else if (status == 7)
		{
			Mountain_Guardian_Roar();
		}
		else if (status == -99 && check_time >= 8f)
		{
			UnityEngine.GameObject respawn_Animals = UnityEngine.GameObject.Find("Respawn_Animals");
			if (respawn_Animals)
			{
				respawn_Animals.SendMessage("Set_Respawn_Animals", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			PhotonNetwork.Destroy(gameObject);
		}
		// Players are scanned only while wandering; Check_Players switches to chase when it
		// settles on a target.
		if (status == 4)
		{
			Check_Players();
		}
	}

	public virtual void Mountain_Guardian_Roar()
	{
		// Once the roar clip's length has passed, a roar that precedes a spin (attack_type 2)
		// leads to attacking, and any other roar, including the drop-in one, leads to wandering.
		if (check_time >= animation[roarAnimation.name].length)
		{
			if (attack_type == 2)
			{
				status = 6;
			}
			else
			{
				status = 4;
			}
			check_time = 0;
		}
		else if (!animation.IsPlaying(roarAnimation.name))
		{
			Set_Animation(roarAnimation, 1);
			effect_Sound.Effect_Sound_Play(1, false);
		}
	}

	/// <summary>
	/// Casts from 0.1 above the pivot along the boss's local down against raycastMask layers. With
	/// distance 1, it finds ground up to 0.9 below the pivot.
	/// </summary>
	public virtual bool Check_Ground(float distance)
	{
		UnityEngine.Vector3 downwards = _transform.TransformDirection(UnityEngine.Vector3.down);
		if (!UnityEngine.Physics.Raycast(_transform.position + UnityEngine.Vector3.up * 0.1f, downwards, distance, raycastMask))
		{
			return false;
		}
		return true;
	}

	public virtual void Chase_Target()
	{
		// target may never have been set or may have been cleared by Attack_End; either way the
		// boss goes idle.
		if (null == target)
		{
			UnityEngine.Debug.Log("target=================null");
			Attack_End(3);
		}
		else
		{
			Set_Animation(runAnimation, runAnimationSpeed);
			float angle = 0;
			UnityEngine.Vector3 fwd = UnityEngine.Vector3.zero;
			angle = UnityEngine.Mathf.Abs(RotateTowardsPosition(target.position, 360));
			// Forward speed follows how directly the boss faces the target: 0 degrees gives 1, 45
			// gives 0.5, and 90 or more gives 0, so the boss turns in place first.
			float speed = UnityEngine.Mathf.Clamp01((90 - angle) / 90);
			fwd = _transform.TransformDirection(UnityEngine.Vector3.forward * speed);
			rigidbody.MovePosition(_transform.position + fwd * run_speed * UnityEngine.Time.deltaTime);
			// This range check comes before the jump timer, so being in range always starts a
			// normal attack.
			if (attack_Distance >= (_transform.position - target.position).magnitude)
			{
				effect_Sound.Effect_Sound_Stop();
				status = 6;
				check_time = 0;
				// Snaps the rest of the way round before the attack starts, by the signed angle to
				// the target.
				_transform.Rotate(0, Angle(), 0);
				// Picks 0 to 3 with equal odds. Jump (4) and recover (5) are reached only through
				// the timer branch and Attack_Hack.
				attack_type = UnityEngine.Random.Range(0, 4);
				if (attack_type == 2)
				{
					// A spin goes through a roar first; Mountain_Guardian_Roar then switches to
					// status 6 with attack_type still 2.
					status = 7;
				}
				else if (attack_type == 1)
				{
					// Sets one to four hack swings.
					attack_hack_count = UnityEngine.Random.Range(1, 5);
				}
			}
			else if (check_time >= jump_attack_time)
			{
				UnityEngine.Debug.Log("check_time: " + check_time);
				UnityEngine.Debug.Log("jump_attack_time: " + jump_attack_time);
				effect_Sound.Effect_Sound_Stop();
				status = 6;
				check_time = 0;
				attack_type = 4;
			}
		}
	}

	public virtual void Attack()
	{
		// A missing target at any point during an attack ends it and sends the boss to idle.
		if (null == target)
		{
			Attack_End(3);
		}
		else if (attack_type == 0)
		{
			Attack_Normal();
		}
		else if (attack_type == 1)
		{
			Attack_Hack();
		}
		else if (attack_type == 2)
		{
			Attack_Spin();
		}
		else if (attack_type == 3)
		{
			Attack_Spin_Front();
		}
		else if (attack_type == 4)
		{
			Attack_Jump_Attack();
		}
		else if (attack_type == 5)
		{
			Attack_Recover();
		}
	}

	/// <summary>
	/// The jump ends one second after the launch clip's length. Setting status -1 replays the
	/// drop-in: push down, wait for ground, landing slam with its 360-degree hit, roar, then
	/// wander.
	/// </summary>
	public virtual void Attack_Jump_Attack()
	{
		if (check_time >= jump_Start_Animation.length + 1f)
		{
			UnityEngine.Debug.Log("Attack_Jump_Attack================================");
			status = -1;
			check_time = 0;
			attack_flag = false;
		}
		else if (!attack_flag)
		{
			Set_Animation(jump_Start_Animation, 1.3f);
			attack_flag = true;
			effect_Sound.Effect_Sound_Stop();
			effect_Sound.Effect_Sound_Play_isPlaying(3, false);
			// The launch impulse is 500 along the boss's forward plus 1000 straight up.
			rigidbody.AddForce(_transform.TransformDirection(UnityEngine.Vector3.forward * 500) + UnityEngine.Vector3.up * 1000);
		}
	}

	public virtual void Attack_Recover()
	{
		// Every attack routine follows this order: when check_time passes the clip length, end
		// into idle; on the first frame, start the clip; if the clip stopped early, end into
		// wander; otherwise deal the hit once the clip reaches its hit point. Recover hits at one
		// fifth of its clip, and the other attacks at half.
		if (check_time >= animation[attackAnimation[4].name].length)
		{
			Attack_End(3);
		}
		else if (!attack_flag)
		{
			Set_Animation(attackAnimation[4], 1);
			attack_flag = true;
		}
		else if (!animation.IsPlaying(attackAnimation[4].name))
		{
			Attack_End(4);
		}
		else if (!attack_Check_flag && !(animation[attackAnimation[4].name].time < animation[attackAnimation[4].name].length / 5))
		{
			UnityEngine.Debug.Log("Attack_Recover==============================");
			attack_Check_flag = true;
			effect_Sound.Effect_Sound_Play(0, false);
			cameraShake.SendMessage("Start_Shake", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Check_Multiple_Attack(360);
		}
	}

	public virtual void Attack_Spin_Front()
	{
		if (check_time >= animation[attackAnimation[3].name].length)
		{
			Attack_End(3);
		}
		else if (!attack_flag)
		{
			Set_Animation(attackAnimation[3], 1);
			attack_flag = true;
			effect_Sound.Effect_Sound_Play_isPlaying(3, false);
		}
		else if (!animation.IsPlaying(attackAnimation[3].name))
		{
			Attack_End(4);
		}
		else if (!attack_Check_flag && !(animation[attackAnimation[3].name].time < animation[attackAnimation[3].name].length / 2))
		{
			UnityEngine.Debug.Log("Attack_Spin==============================");
			attack_Check_flag = true;
			// A range of 45 limits hits to players within 45 degrees either side of the boss's
			// facing.
			Check_Multiple_Attack(45);
		}
	}

	public virtual void Attack_Spin()
	{
		if (check_time >= animation[attackAnimation[2].name].length)
		{
			Attack_End(3);
		}
		else if (!attack_flag)
		{
			Set_Animation(attackAnimation[2], 1);
			effect_Sound.Effect_Sound_Stop();
			effect_Sound.Effect_Sound_Play_isPlaying(3, false);
			attack_flag = true;
		}
		else if (!animation.IsPlaying(attackAnimation[2].name))
		{
			Attack_End(4);
		}
		else if (!attack_Check_flag && !(animation[attackAnimation[2].name].time < animation[attackAnimation[2].name].length / 2))
		{
			UnityEngine.Debug.Log("Attack_Spin==============================");
			attack_Check_flag = true;
			Check_Multiple_Attack(360);
		}
	}

	public virtual void Attack_Hack()
	{
		// Each time a swing's clip time runs out, the count drops by one. If swings remain, the
		// boss re-faces the target and clears the flags and timer to replay the swing; otherwise
		// it switches to the recover attack. With a count of 3, three swings play, then recover.
		if (check_time >= animation[attackAnimation[1].name].length)
		{
			attack_hack_count--;
			if (attack_hack_count > 0)
			{
				if (null != target)
				{
					_transform.Rotate(0, Angle(), 0);
				}
				attack_flag = false;
				attack_Check_flag = false;
				check_time = 0;
			}
			else
			{
				attack_flag = false;
				status = 6;
				attack_type = 5;
				attack_Check_flag = false;
				check_time = 0;
				attack_hack_count = 0;
			}
		}
		else if (!attack_flag)
		{
			Set_Animation(attackAnimation[1], 1);
			effect_Sound.Effect_Sound_Play_isPlaying(3, false);
			attack_flag = true;
		}
		else if (!animation.IsPlaying(attackAnimation[1].name))
		{
			Attack_End(4);
		}
		else if (!attack_Check_flag && !(animation[attackAnimation[1].name].time < animation[attackAnimation[1].name].length / 2))
		{
			UnityEngine.Debug.Log("Attack_Hack==============================");
			attack_Check_flag = true;
			effect_Sound.Effect_Sound_Play(0, false);
			cameraShake.SendMessage("Start_Shake", UnityEngine.SendMessageOptions.DontRequireReceiver);
			// Spawns the impact wave 11 units ahead along the boss's facing.
			UnityEngine.Object.Instantiate(ImpactWave, transform.position + _transform.TransformDirection(UnityEngine.Vector3.forward * 11), UnityEngine.Quaternion.identity);
			// A range of 90 covers the whole front half.
			Check_Multiple_Attack(90);
		}
	}

	public virtual void Attack_Normal()
	{
		if (check_time >= animation[attackAnimation[0].name].length)
		{
			Attack_End(3);
		}
		else if (!attack_flag)
		{
			Set_Animation(attackAnimation[0], 1);
			effect_Sound.Effect_Sound_Play_isPlaying(3, false);
			attack_flag = true;
		}
		else if (!animation.IsPlaying(attackAnimation[0].name))
		{
			Attack_End(4);
		}
		else if (!attack_Check_flag && !(animation[attackAnimation[0].name].time < animation[attackAnimation[0].name].length / 2))
		{
			UnityEngine.Debug.Log("Attack_Normal==============================");
			attack_Check_flag = true;
			Check_Multiple_Attack(45);
		}
	}

	/// <summary>
	/// Clears the target and all attack flags so the next chase starts afresh. _status is 3 (idle,
	/// which also plays sound 5) or 4 (wander).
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
		if (status == 3)
		{
			effect_Sound.Effect_Sound_Play(5, false);
		}
	}

	public virtual void Check_Multiple_Attack(int _attack_range)
	{
		foreach (UnityEngine.GameObject player in Player_Info.users_info)
		{
			if (null == player)
			{
				continue;
			}
			if (player.gameObject.layer.Equals(UnityEngine.LayerMask.NameToLayer("Player")))
			{
				continue;
			}
			if (player.gameObject.name == gameObject.name)
			{
				continue;
			}
			UnityEngine.Vector3 distance = _transform.position - player.gameObject.transform.position;
			UnityEngine.Vector3 relative = _transform.InverseTransformPoint(player.gameObject.transform.position);
			// Signed angle from the boss's facing to the player in the horizontal plane, between
			// -180 and 180; 0 means straight ahead.
			float angle = UnityEngine.Mathf.Atan2(relative.x, relative.z) * UnityEngine.Mathf.Rad2Deg;
			UnityEngine.Debug.Log("distance============== " + distance.magnitude);
			UnityEngine.Debug.Log(" Mathf.Abs( angle )============== " + UnityEngine.Mathf.Abs(angle));
			// A player is hit only within attack_Distance + 3 and when the angle to that player
			// falls inside _attack_range degrees. A range of 360 never fails the angle test.
			if (!(distance.magnitude > attack_Distance + 3) && !(UnityEngine.Mathf.Abs(angle) > _attack_range))
			{
				gameObject.SendMessage("Send_Damage", player.gameObject);
			}
		}
	}

	public virtual void Check_Players()
	{
		// Counts the eligible players seen. The target is picked with randomness rather than
		// simply being the nearest.
		int count = 0;
		foreach (UnityEngine.GameObject player in Player_Info.users_info)
		{
			if (null == player)
			{
				continue;
			}
			if (player.gameObject.layer.Equals(UnityEngine.LayerMask.NameToLayer("Player")))
			{
				continue;
			}
			if (player.gameObject.name == gameObject.name)
			{
				continue;
			}
			// For the second and later players, 8 times in 11 the nearer of the current target and
			// this player is kept. Otherwise this player replaces the target outright.
			if (0 < count && UnityEngine.Random.Range(0, 11) < 8)
			{
				target = Swap_Target(target.gameObject, player.gameObject);
			}
			else
			{
				target = player.gameObject.transform;
			}
			count++;
			// After each eligible player, the scan stops 5 times in 11, so players later in
			// users_info are considered less often.
			if (UnityEngine.Random.Range(0, 11) > 5)
			{
				break;
			}
		}
		if (0 < count && null != target)
		{
			UnityEngine.Debug.Log("========Check_Players target_count: " + count);
			UnityEngine.Debug.Log("========Check_Players target: " + target);
			status = 5;
			check_time = 0;
			// Starts a looping chase sound, which Chase_Target stops when it attacks.
			effect_Sound.Effect_Sound_Play(2, true);
		}
	}

	public virtual void Damage(int _damage)
	{
		// A dead boss ignores further hits.
		if (status == -99)
		{
			return;
		}
		if (_damage > damage_max)
		{
			// With damage_max at 100, a hit of 250 becomes 100, and a hit of 80 passes unchanged.
			_damage = UnityEngine.Mathf.Max(1, (int)damage_max);
		}
		health -= _damage;
		Blood();
		if (health <= 0)
		{
			status = -99;
			check_time = 0;
			health = 0;
			// Status -99 keeps Check_State from running any other state while the coroutine plays
			// out.
			StartCoroutine_Auto(Death());
		}
	}

	public virtual void Blood()
	{
		if (BloodEffect)
		{
			if (null == _transform)
			{
				return;
			}
			UnityEngine.Object.Instantiate(BloodEffect, _transform.position + UnityEngine.Vector3.up * 0.1f, _transform.rotation);
		}
	}

	public virtual System.Collections.IEnumerator Death()
	{
		UnityEngine.Debug.Log("Death======================");
		gameObject.layer = UnityEngine.LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		effect_Sound.Effect_Sound_Play(4, false);
		Set_Animation(deathAnimation, 0.5f);
		// The death info message and the congratulations popup happen only when the stored
		// WOLF_BLOOD value is nonzero.
		int wolfBlood = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");
		if (wolfBlood != 0)
		{
			gameObject.SendMessage("Send_Wild_Guardian_Death_Info", UnityEngine.SendMessageOptions.DontRequireReceiver);
			UnityEngine.GameObject popupInformation = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Popup_information"), new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
			string message = string.Empty;
			// The message follows the system language; unlisted languages get the English text.
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				message = "축하합니다. 마운틴 가디언 사냥에 성공하였습니다.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English)
			{
				message = "Congratulations. You have succeeded in Mountain Guardian hunting.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
			{
				message = "Félicitations. Vous avez réussi à chasser un Gardien la montagne.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				message = "Поздравляем.  Успели охотиться на гора Страж.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian)
			{
				message = "Congratulazioni. Sei riuscito a cacciare il montagna Guardiano.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish)
			{
				message = "Felicitaciones. Caza del montaña Guardián fue un exito.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German)
			{
				message = "Kongratulation! Sie haben erfolgreich Berg Wächter gejagt.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
			{
				message = "Parabéns. Você conquistou a caça do montanha Guardião.";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Turkish)
			{
				message = "Tebrikler dağ Guardian avlamayı başardınız";
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.ChineseTraditional || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				message = "恭喜! 你已經成功獵捕到山性守护者囉";
			}
			else
			{
				message = "Congratulations. You have succeeded in Mountain Guardian hunting.";
			}
			popupInformation.SendMessage("Set_Label", message, UnityEngine.SendMessageOptions.DontRequireReceiver);
			NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, popupInformation);
		}
		yield return new UnityEngine.WaitForSeconds(animation[deathAnimation.name].length + 3f);
		UnityEngine.CapsuleCollider capsuleCollider = (UnityEngine.CapsuleCollider)GetComponentInChildren(typeof(UnityEngine.CapsuleCollider));
		capsuleCollider.enabled = false;
	}

	/// <summary>
	/// Returns the transform of whichever object is nearer the boss; a tie keeps taget_0.
	/// </summary>
	public virtual UnityEngine.Transform Swap_Target(UnityEngine.GameObject taget_0, UnityEngine.GameObject taget_1)
	{
		UnityEngine.Vector3 distance_Target_0 = _transform.position - taget_0.gameObject.transform.position;
		UnityEngine.Vector3 distance_Target_1 = _transform.position - taget_1.gameObject.transform.position;
		UnityEngine.GameObject inuse_Target;
		if (distance_Target_1.magnitude < distance_Target_0.magnitude)
		{
			inuse_Target = taget_1;
		}
		else
		{
			inuse_Target = taget_0;
		}
		return inuse_Target.transform;
	}

	/// <summary>
	/// Turns the boss about its up axis toward targetPos, by at most rotateSpeed degrees per
	/// second; at 360 and a 0.02-second frame that is 7.2 degrees. Returns the full unclamped
	/// signed angle, which Chase_Target uses to scale speed.
	/// </summary>
	public virtual float RotateTowardsPosition(UnityEngine.Vector3 targetPos, float rotateSpeed)
	{
		UnityEngine.Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = UnityEngine.Mathf.Atan2(relative.x, relative.z) * UnityEngine.Mathf.Rad2Deg;
		float maxAngle = rotateSpeed * UnityEngine.Time.deltaTime;
		float clampedAngle = UnityEngine.Mathf.Clamp(angle, -maxAngle, maxAngle);
		transform.Rotate(0, clampedAngle, 0);
		return angle;
	}

	/// <summary>
	/// Returns the same signed angle as RotateTowardsPosition without turning, or 0 with no target.
	/// Rotating by it faces the target in one step.
	/// </summary>
	public virtual float Angle()
	{
		if (null == target)
		{
			return 0;
		}
		UnityEngine.Vector3 localTarget = transform.InverseTransformPoint(target.position);
		return UnityEngine.Mathf.Atan2(localTarget.x, localTarget.z) * UnityEngine.Mathf.Rad2Deg;
	}

	/// <summary>
	/// Sets the clip's playback speed, makes it the component's default clip, and cross-fades to
	/// it. Idle, walk and chase call this every frame.
	/// </summary>
	public virtual void Set_Animation(UnityEngine.AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}

	public virtual void OnDrawGizmosSelected()
	{
	}
}

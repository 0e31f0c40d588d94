/*
 * Drives an enemy that chases the player and fires bullet bursts once the player is within
 * enemyActivationDistance. Update first yields to hit or fall clips, then sets rigidbody
 * constraints from the death clips. It then either runs toward the player or, within attackDist,
 * calls Attack. Attack requests BulletFire, plays the attack clip and schedules Spark and the
 * attack sounds through Invoke. Flags such as isZombieHit and isZombieRun keep at most one pending
 * call of each. Outside the activation range the body is fully frozen.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticEnemyAI1 : MonoBehaviour
{
        public AnimationClip walkAnim;
       	public AnimationClip runAnim;
		public AnimationClip pointingGunAnim;
		public AnimationClip fireStandingAnim;
		public AnimationClip fireWalkingAnim;
		public AnimationClip fireRunningAnim;
		public AnimationClip fireSittingAnim;
		public AnimationClip fromStandToSquatAnim;
		public AnimationClip fromSquatToStandAnim;
		
		public AnimationClip dyingonBackAnim;
		public AnimationClip dyingOnBeltAnim;
		
		public AnimationClip idleAnim;
		public AnimationClip attackAnim;
		
		public AudioClip zombieFootStep;
		public AudioClip zombieAttack1;
		public AudioClip zombieAttack2;
		public AudioClip playerHit1;
		public AudioClip playerHit2;
		public AudioClip enemyDie1;
		public AudioClip enemyDie2;
		 
        // The player and our transform
        public	Transform			player;
		public	Transform			model;
		     	/// <summary>
		     	/// Falls back to this object's own transform in Start when left unassigned.
		     	/// </summary>
		     	Transform       	_me;
		public 	Transform			enemyForDist;
		public 	Transform			playerForDist;
		public	Transform			checkHitByEnemy;
		public 	Transform			flamePos;
		
		/// <summary>
		/// Holds the localSpeed read in Start, so chasing can restore it after the attack branch
		/// sets localSpeed to 0.
		/// </summary>
		float tempspeed;
		public	float				localSpeed = 5.0f;
  		public	float				attackDist = 5;
		float 						time;
		float 						alpha;
				
		bool 						isZombieHit;
		bool 						isZombieRun;
		/// <summary>
		/// Static, so all instances share it; chasing resets it to false.
		/// </summary>
		public	static	bool		isZombieHitPlayer;
		
		/// <summary>
		/// Also read by EnemyScriptActiveDeactive to pick patrol or AI.
		/// </summary>
		public 	static	int			enemyActivationDistance=50;
		
		public	static	bool		isDrawBloodTexture;
		public	Texture				bloodTexture;
        public 	GameObject			flame;
		public	GameObject			parachute;
        
		public GameController PlayerPropertiesVar;        
        public 	Transform			bullet;             // Assign a bullet object to this in the editor
        public 	Transform			bulletPosition;     //Os the mini tank use to shoot from
        public 	AudioClip			enemyAudio;
        
        		float 	nextFire;                     // The time at which the enemy can next fire
        		float 	fireRate				= 0.2f; // The time the enemy has to wait between shots
        		float 	bulletSpeed				= 10;  
        		/// <summary>
        		/// Whole-second time before which Attack will not request BulletFire; set after
        		/// each burst.
        		/// </summary>
        		int		stopMiniTankFireing;
        
        public PlayerRotation SPlayerRotation;
        float damage					= 0.5f;
		int countBullets				=0;
		bool isMachineFire				=false;
		
		public virtual void Start()
		{
		
		parachute.gameObject.SetActive(false);		
		isDrawBloodTexture=false;
		GetComponent<Rigidbody>().useGravity=true;
		// Overwrites any inspector value. Chase and attack distances use this transform, while the
		// activation check uses playerForDist and enemyForDist.
		player = GameObject.Find ("Player").transform;
		tempspeed=localSpeed;
		
		
		if(!_me)
		_me = transform;
		// The attack clip loops until stopped; idle plays once.
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
		
		}
		 
			
 		public virtual void Update () 
 		{
		
		
		// While a hit or fall clip plays and the player is alive, the enemy idles and skips the
		// rest of the frame, including movement and firing.
		if((model.transform.GetComponent<Animation>().IsPlaying("hit1") || model.transform.GetComponent<Animation>().IsPlaying("fallBack") || model.transform.GetComponent<Animation>().IsPlaying("fallToFace")) && GameController.playerHealth>0)
		{
		
		  
          model.GetComponent<Animation>().Stop(attackAnim.name);
          model.GetComponent<Animation>().Play(idleAnim.name);
		  return;
		
		}		
		
		
		
		if(Vector3.Distance(playerForDist.position,enemyForDist.position)<enemyActivationDistance)
		{
		
		
		
		// Several lines below assign constraints again; the last assignment reached this frame
		// wins, and attack range ends with FreezeAll.
		GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePositionY; 
				
		if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
		|| !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))		
		GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		
		// During a death clip the body is fully frozen and the minitank blood flag is cleared.
		if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
		{
		
		GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		MIniTanksBulletCollision.isDrawBloodTexture=false;
		
		} 
		
		
		
		// Chase branch: beyond attackDist (5 by default) the enemy runs at localSpeed unless a
		// death clip is playing.
		if (Vector3.Distance(_me.position, player.position) > attackDist)
		{
		
		this.gameObject.GetComponent<Rigidbody>().useGravity=true;		

        if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
		&& !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))		
		{
		
		model.GetComponent<Animation>().Stop(attackAnim.name);
		localSpeed=tempspeed;
					
		isZombieHitPlayer=false;
			
		// Slerps toward the player by Time.deltaTime*9 of the remaining angle, about 0.15 per
		// frame at 60 fps, then zeroes pitch and roll so it only turns about Y.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);

        // Moves localSpeed units per second along the model's facing: 5 units/s at 60 fps is about
        // 0.083 per frame.
        var forward = model.TransformDirection(0, 0, localSpeed);
        GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + forward * Time.deltaTime);
        model.GetComponent<Animation>().Play(runAnim.name);
			
		// Keeps a single pending ZombieRun call; Attack clears the flag.
		if(!isZombieRun)
		{
		 isZombieRun=true;
	     Invoke("ZombieRun",0.5f);	
		 
		}	
		
		}
		} 
		else if(Vector3.Distance(_me.position, player.position) <= attackDist)
		{
		
		
		// Zero speed makes Attack's move step a no-op, and the FreezeAll after Attack holds the
		// body in place.
		localSpeed=0;
		if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") 
		  || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))		
		model.GetComponent<Animation>().Stop(attackAnim.name);
		
		Attack ();
		GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		
		}
		else
		{
		model.GetComponent<Animation>()[attackAnim.name].layer = -1;
		localSpeed=tempspeed;
		}
		
		}
		
		else
		GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;

		}
		
        
 		public virtual void Attack()
		{		
		// Skips firing until the burst cooldown set in BulletFire has passed. This request is made
		// before the death and hit check below.
		if(Time.time>stopMiniTankFireing)
   		Invoke("BulletFire",0);
		
		if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
		return;
		
		model.GetComponent<Animation>().Play(attackAnim.name);
		// Starts the Spark chain at most once; Spark re-invokes itself every 25 s, so the chain
		// keeps running after the first call.
		if(!IsInvoking("Spark"))
		Invoke("Spark",0.5f);
		GetComponent<Rigidbody>().useGravity=true;
		
		// Layer +1 lets the attack clip override the run clip played on the lower layer.
		model.GetComponent<Animation>()[attackAnim.name].layer = +1;
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);

		var forward = model.TransformDirection(0, 0, localSpeed);
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + forward * Time.deltaTime);
		model.GetComponent<Animation>().Play(runAnim.name);
		isZombieRun=false;
		
		
		// Attack sounds play at most once per 1.2 s while attacking.
		if(!isZombieHit)
		{
		isZombieHit=true;
		Invoke("ZombieHitPlayer",1.2f);
		}
		
		}
		
	    public virtual void ZombieHitPlayer()
		{
		
		// The integer Range excludes its upper bound, so this yields 0 or 1 with equal odds.
		int zombieNum=UnityEngine.Random.Range(0,2);
		if(zombieNum==0)		
 	    GetComponent<AudioSource>().PlayOneShot(zombieAttack1, 2f);
		else
		GetComponent<AudioSource>().PlayOneShot(zombieAttack2, 2f);
		
		isZombieHit=false;
		
		}
		
		
		public virtual void ZombieRun()
		{
		}

		public virtual void PlayerHit()
		{

		GetComponent<AudioSource>().PlayOneShot(playerHit1, 2f);
		}
		
  		public virtual void Spark()
		{
	
		// The flame object is destroyed almost immediately after it is spawned at flamePos.
		GameObject go = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy (go, 0.00000007f);
		print("Spark");
		 Invoke("Spark",25);
		
		}
		
		/// <summary>
		/// Creates a temporary object with its own AudioSource at position and also plays the clip
		/// through this enemy's source. The temporary object is destroyed after clip.length, so the
		/// returned source is usable only until then.
		/// </summary>
		public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
		{
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
	    source.clip = clip;
		source.volume = volume;
		source.minDistance=20;
	    source.Play();
		GetComponent<AudioSource>().PlayOneShot(clip, 2f);
		Destroy(go, clip.length);
		return source;
		}
		
  		/// <summary>
  		/// Fires at most once per fireRate (0.2 s) and never during death or hit clips.
  		/// </summary>
  		public virtual void BulletFire()
		{
		
		if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
		return;
		
		 
		// If the minitank can fire
        if (Time.time > nextFire)
        {           
		 isMachineFire=true;          
			
		Transform shootingBullet;

		// Instance the bullet at the startpoint of the bullet with the same rotation
        shootingBullet = (Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform);
        
		// Give the bullet velocity
        shootingBullet.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(-4, 0, bulletSpeed + 100));        
        // Stops a fresh bullet from colliding with the enemy that fired it.
        Physics.IgnoreCollision(shootingBullet.GetComponent<Collider>(), GetComponent<Collider>(), true);		
        // Then destroy it
        Destroy(shootingBullet.gameObject, 2.5f);		

            nextFire = Time.time + fireRate;
			countBullets++;
			
			// Each 15th shot ends a burst. The pause is truncated to whole seconds: at Time.time
			// 12.7 the cooldown is (int)15.7 = 15, only 2.3 s away.
			if(countBullets>14)
			{
			countBullets=0;
			stopMiniTankFireing = (int)(3+ Time.time); // keep this at 3 seconds is the time the minitank will wait before firing againe
			 isMachineFire=false;	   
			
			}
		} 
	  	}
}

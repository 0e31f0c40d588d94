/*
 * Drives a ground enemy that chases and attacks the object named "playerLeft". Start caches that
 * transform and the starting speed. Each frame, Update consumes the "die_onfireL" flag and halts
 * while enemies are stopped, the game is paused or player health is at or below zero. Otherwise,
 * inside the activation distance, the enemy either runs toward the player or, within attackDist,
 * calls Attack. Attack holds the enemy in place, times the attack sounds through Invoke and
 * raycasts at the player, doing damage only to a collider tagged "Playerleft". The static flags
 * are shared by every instance of this class.
 */
using UnityEngine;

[System.Serializable]
public class StaticEnemyAIleft : MonoBehaviour
{
	public Animator My_Animator;
	public AudioClip enemyAudio;
	private float nextFire;
	//For enemy fireing and bullet speed
	private float fireRate  = 0.2f;
	private float bulletSpeed = 10.0f;
	//make it according to your bullet pref.
	private int stopMiniTankFireing;
	//For making bullet pause for a while
	private int countBullets;
	//For counting number of bullets
	//For Machine fire
	private bool isMachineFire;
	
	//======Zombie Start======
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie1;
	public AudioClip enemyDie2;
	
	public Transform player;	
	public Transform model;
	private Transform _me;
	
	public Transform enemyForDist;
	public Transform playerForDist;
	
	public Transform checkHitByEnemy;
	
	private float tempspeed;
	public float localSpeed = 5.0f;
	public float attackDist = 5;
	
	private float time = 0;
	
	[System.NonSerialized]
	public static bool isZombieHitPlayer;
	[System.NonSerialized]
	public static bool isDrawBloodTexture;
	private float alpha = 0.0f;
	//======Zombie End======
	
	[System.NonSerialized]
	public static int enemyActivationDistance = 100;
	public GameController PlayerPropertiesVar;
	
	private bool isZombieHit;
	private bool isZombieRun;

	public virtual void Start()
	{
		//Set rigidbody gravity true for falling down the Enemy on land
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		
		// The scene needs an object named "playerLeft" at Start, since Find gives null otherwise
		// and .transform then throws.
		player = GameObject.Find("playerLeft").transform;
		playerForDist = GameObject.Find("playerLeft").transform;
		checkHitByEnemy = GameObject.Find("playerLeft").transform;
		
		tempspeed = localSpeed;
		
		if (!_me) _me = transform;
		My_Animator = GetComponent<Animator>();
	}
	
	public virtual void Update()
	{
		if(PlayerPrefs.GetInt("die_onfireL")==1)
		{
			My_Animator.SetBool ("attack", false);
			My_Animator.SetBool ("run_attack", false);
			My_Animator.SetTrigger ("Die");
			PlayerPrefs.SetInt("die_onfireL",0);
		}
		// These checks clear the animation flags and end the update, so a stopped, paused or beaten
		// enemy neither moves nor deals damage.
		if(SniperEnemyAI.enemiesStop)
		{
			My_Animator.SetBool ("attack", false);
			My_Animator.SetBool ("run_attack", false);
			return;
		}
		if(GameController.isPause)
		{
			My_Animator.SetBool ("attack", false);
			My_Animator.SetBool ("run_attack", false);
			return;
		}
		if(GameController.playerHealth <= 0)
		{
			My_Animator.SetBool ("attack", false);
			My_Animator.SetBool ("run_attack", false);
			return;
		}
		else
		{
			// Rigidbody constraints are cleared on every frame in which the player is alive.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;	
		}
		// enemyForDist is not assigned in this class, so it keeps its serialized value.
		if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance)
		{
			if(Vector3.Distance(_me.position, player.position) > attackDist)
			{
				//Set rigidbody gravity true for falling down the Enemy on land
				gameObject.GetComponent<Rigidbody>().useGravity = true;
				My_Animator.SetBool ("attack", false);
				localSpeed = tempspeed;
				isZombieHitPlayer = false;
				model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (player.position - model.position), Time.deltaTime * 9);
				model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
				// Moves along the model's facing at localSpeed units per second: with the default
				// 5 and a 1/60 second frame, each step is about 0.083 units.
				Vector3 forward = model.TransformDirection (new Vector3 (0, 0, localSpeed ));
				GetComponent<Rigidbody>().MovePosition (GetComponent<Rigidbody>().position + forward * Time.deltaTime);
				My_Animator.SetBool ("run_attack", true);
				// isZombieRun keeps one ZombieRun call pending per chase; Attack clears it so the
				// next chase schedules another.
				if (!isZombieRun)
				{
					isZombieRun = true;
					Invoke ("ZombieRun", 0.5f);
				}
			}
			else if(Vector3.Distance(_me.position, player.position) <= attackDist)
			{
				localSpeed = 0;
				Attack();
			}
			else
			{
				localSpeed = tempspeed;
			}
		}
		else
		{
			My_Animator.SetBool ("attack", false);
			My_Animator.SetBool ("run_attack", false);
		}
	}
	
	public virtual void Attack()
	{
		if (Time.time > stopMiniTankFireing) {
			gameObject.GetComponent<Rigidbody>().useGravity = true;
		}
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (player.position - model.position), Time.deltaTime * 9);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		Vector3 forward = model.TransformDirection (new Vector3 (0, 0, localSpeed ));
		GetComponent<Rigidbody>().MovePosition (GetComponent<Rigidbody>().position + forward * Time.deltaTime);
		My_Animator.SetBool ("attack", true);
		isZombieRun = false;
		if (!isZombieHit)
		{
			isZombieHit = true;
			Invoke ("ZombieHitPlayer", 1.2f);
		}
		if(My_Animator.GetBool("attack")==true)
		{
			Vector3 dir = player.position - transform.position;
			RaycastHit hit;
			// The ray starts half a unit above the enemy's origin and has no length limit, so
			// whatever collider lies first toward the player decides the result, even one standing
			// in front of the player.
			if (Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), dir, out hit))
			{
				// Damage here is 1 per frame with no time scaling: at 60 frames per second the
				// player loses 60 health per second of contact.
				if(hit.collider.tag == "Playerleft")
				{
					isDrawBloodTexture = true;
					//Damage when zombie hit player
					GameController.playerHealth -= 1;
				}
				// Set for any collider the ray meets, whether tagged or not.
				isZombieHitPlayer = true;
				
				Vector3 refl;
				Vector3 inc = hit.point - transform.position;
				refl = Vector3.Reflect(inc, hit.normal); 
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, refl, Color.green);
				
				if (!isZombieHit)
				{
					isZombieHit = true;
					Invoke ("ZombieHitPlayer", 1);
				}
			}
		}
	}
	
	public virtual void ZombieHitPlayer()
	{
		//Play zombie attack sound here
		int i = Random.Range(0, 2);
		if(i==0)
			GetComponent<AudioSource>().PlayOneShot(zombieAttack1, 2);
		else
			GetComponent<AudioSource>().PlayOneShot(zombieAttack2, 2);
		// Clearing the guard lets the next Attack call schedule another sound.
		isZombieHit = false;
	}
	
	public virtual void ZombieRun()
	{
	}
	
	public virtual void PlayerHit()
	{
		//Play player hit sound
		GetComponent<AudioSource>().PlayOneShot(playerHit1, 2);
	}
	
	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}
	
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject obj = new GameObject("One shot audio");
		obj.transform.position = position;
		AudioSource source = (AudioSource)(obj.AddComponent(typeof(AudioSource)));
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20;
		source.Play();
		//Bull Fire Sound
		GetComponent<AudioSource>().PlayOneShot(clip,2);
		Destroy(obj, clip.length);
		return source;
	}
	
	public virtual void Main ()
	{
	}
}

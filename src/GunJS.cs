/*
 * Drives a gun that fires on a raycast and also spawns a visible bullet. SetTriggerState fires
 * once on a press, and FixedUpdate keeps calling FireBullet while the trigger is held. Shots are
 * rate-limited by shotInterval and refused while the WeaponAnimation object's Reload clip plays.
 * Each accepted shot shows the Fire animation and flame, then either spends ammo, raycasts from
 * the screen centre for impact effects and launches a bullet, or plays the empty sound.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/GunJS")]
public class GunJS : MonoBehaviour
{
	public ParticleSystem shotParticles;
	public AudioClip shotSound;
	public AudioClip emptySound;
	public AudioClip reloadSound;
	bool isFiring;
	public float shotInterval;
	/// <summary>
	/// Holds the Time.time of the last accepted shot. With the default shotInterval of 0.1, a held
	/// trigger fires at most ten times per second.
	/// </summary>
	float lastShotTime;
	Camera cam;
	public bool unlimitedAmmo;
	public int bulletCapacity;
	public int bulletCount;
	public Transform projectileOrigin;
	public Rigidbody bulletPrefab;
	public Transform gunPosition;
	public GameObject flame;
	public GameObject bloodPrefab;
	RaycastHit hit;
	public GameObject prefabDirt;
	public GameObject prefabconcrete;
	public GameObject prefabwood;
	public GameObject prefabmetal;

	public GunJS() { shotInterval = 0.1f; }
	public virtual void Start ()
	{
		isFiring = false;
	}

	public virtual void SetTriggerState (bool fire)
	{
		// Only a change of state acts, so a press fires at once and a release just stops
		// FixedUpdate from firing.
		if (fire != isFiring)
		{
			isFiring = fire;
			if (fire)
			{
				// Each press stores 1 under three PlayerPrefs keys before the first shot.
				PlayerPrefs.SetInt("bullet_int", 1);
				PlayerPrefs.SetInt("bullet_int1", 1);
				PlayerPrefs.SetInt("gun_rotate", 1);
				FireBullet();
			}
		}
	}

	public virtual void FixedUpdate ()
	{
		if (isFiring)
			FireBullet();
	}

	/// <summary>
	/// Ammo refills at once, but FireBullet rejects shots while the Reload clip plays, so the
	/// clip's length works as the reload time.
	/// </summary>
	public virtual void Reload ()
	{
		bulletCount = bulletCapacity;
		print("reload played");
		GameObject.Find("WeaponAnimation").GetComponent<Animation>().Play("Reload", PlayMode.StopAll);
		if (GetComponent<AudioSource>() != null && reloadSound != null)
		{
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().PlayOneShot(reloadSound);
		}
	}

	void FireBullet ()
	{
		// For example, after a shot at 5.00, a call at 5.06 is ignored and one at 5.10 fires.
		if (!GameObject.Find("WeaponAnimation").GetComponent<Animation>().IsPlaying("Reload") && Time.time - lastShotTime >= shotInterval)
		{
			lastShotTime = Time.time;
			GameObject.Find("WeaponAnimation").GetComponent<Animation>().Play("Fire", PlayMode.StopAll);
			flame.SetActive(true);
			// The method is named by a string, so renaming Flame_False silently stops the flame
			// from being hidden.
			Invoke("Flame_False", 0.1f);
			if (unlimitedAmmo || bulletCount > 0)
			{
				if (!unlimitedAmmo)
					bulletCount--;
				if (shotParticles != null)
					shotParticles.Play();
				if (projectileOrigin != null && bulletPrefab != null)
				{
					// The bullet spawns at gunPosition, gets a small push along the gun's forward
					// axis and is removed after 3 seconds.
					checkHit();
					Rigidbody clone = (Rigidbody) Instantiate(bulletPrefab, gunPosition.position, Quaternion.identity);
					clone.AddForce(transform.forward * 2);
					Destroy(clone.gameObject, 3f);
				}
				if (GetComponent<AudioSource>() != null && shotSound != null)
				{
					GetComponent<AudioSource>().loop = false;
					GetComponent<AudioSource>().PlayOneShot(shotSound);
				}
			}
			else
			{
				if (GetComponent<AudioSource>() != null && emptySound != null)
				{
					flame.SetActive(false);
					GetComponent<AudioSource>().loop = false;
					GetComponent<AudioSource>().PlayOneShot(emptySound);
				}
			}
		}
	}

	public virtual void Flame_False ()
	{
		flame.SetActive(false);
	}

	public virtual void checkHit ()
	{
		// The ray goes through the centre of the main camera's view, so impacts land at the
		// crosshair rather than along the barrel.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		GameObject point = GameObject.Find("BulletCube");
		Vector3 from = hit.point - point.transform.position;
		Vector3 reflected = Vector3.Reflect(from, hit.normal);
		Debug.DrawLine(point.transform.position, hit.point, Color.red);
		Debug.DrawRay(hit.point, reflected, Color.green);
		if (!Physics.Raycast(ray, out hit))
			return;
		// Each surface tag spawns its own impact prefab, and each effect lasts 0.25 seconds.
		if (hit.collider.tag == "dirt")
		{
			GameObject impact = (GameObject) Instantiate(prefabDirt, hit.point, transform.rotation);
			Destroy(impact, 0.25f);
		}
		if (hit.collider.tag == "metal")
		{
			GameObject impact = (GameObject) Instantiate(prefabmetal, hit.point, transform.rotation);
			Destroy(impact, 0.25f);
		}
		if (hit.collider.tag == "wood")
		{
			GameObject impact = (GameObject) Instantiate(prefabwood, hit.point, transform.rotation);
			Destroy(impact, 0.25f);
		}
		if (hit.collider.tag == "concrete")
		{
			GameObject impact = (GameObject) Instantiate(prefabconcrete, hit.point, transform.rotation);
			Destroy(impact, 0.25f);
		}
		// Body-part tags come in plain, R and L sets, and each set calls Hit on the matching
		// component, which must exist on the collider's object.
		if (hit.collider.tag == "Head" || hit.collider.tag == "Torsa" || hit.collider.tag == "Enemy")
		{
			hit.collider.gameObject.GetComponent<BodyPartHit>().Hit();
			GameObject bloodobj = (GameObject) Instantiate(bloodPrefab, hit.transform.position, hit.transform.rotation);
			Destroy(bloodobj, 0.25f);
		}
		if (hit.collider.tag == "HeadR" || hit.collider.tag == "TorsaR" || hit.collider.tag == "EnemyR")
		{
			hit.collider.gameObject.GetComponent<BodyPartHitR>().Hit();
			GameObject bloodobj = (GameObject) Instantiate(bloodPrefab, hit.transform.position, hit.transform.rotation);
			Destroy(bloodobj, 0.25f);
		}
		if (hit.collider.tag == "HeadL" || hit.collider.tag == "TorsaL" || hit.collider.tag == "EnemyL")
		{
			hit.collider.gameObject.GetComponent<BodyPartHitL>().Hit();
			GameObject bloodobj = (GameObject) Instantiate(bloodPrefab, hit.transform.position, hit.transform.rotation);
			Destroy(bloodobj, 0.25f);
		}
	}

	public virtual void Main ()
	{
	}
}

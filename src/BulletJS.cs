/*
 * Limits a projectile's life and handles what it touches. Init resets the timer, and FixedUpdate
 * destroys the bullet once lifetime passes maxLifetime. Entering any trigger destroys it. An
 * Enemy-tagged collider also falls back, bleeds, is removed after 2 seconds and adds 2 to
 * GameController.Score.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/BulletJS")]
public class BulletJS : MonoBehaviour
{
	GunJS gun;
	public float maxLifetime;
	float lifetime;
	public GameObject bloodPrefab;

	public BulletJS() { maxLifetime = 20f; }
	public virtual void Init (GunJS gun)
	{
		this.gun = gun;
		lifetime = 0;
	}

	public virtual void FixedUpdate ()
	{
		lifetime += Time.deltaTime;
		if (lifetime > maxLifetime)
			Destroy(gameObject);
	}

	public virtual void OnTriggerEnter (Collider objectHit)
	{
		if (objectHit.GetComponent<Collider>().tag == "Enemy")
		{
			// ClampForever holds the last fallBack frame for the two seconds before the enemy is
			// destroyed.
			objectHit.gameObject.GetComponent<Animation>()["fallBack"].layer = 12;
			objectHit.gameObject.GetComponent<Animation>()["fallBack"].wrapMode = WrapMode.ClampForever;
			objectHit.gameObject.GetComponent<Animation>().Play("fallBack", PlayMode.StopAll);
			Instantiate(bloodPrefab, objectHit.transform.position, objectHit.transform.rotation);
			Destroy(objectHit.gameObject, 2f);
			Destroy(gameObject);
			GameController.Score += 2;
		}
		Destroy(gameObject);
	}

	public virtual void Main ()
	{
	}
}

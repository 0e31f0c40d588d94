/*
 * Logs the tag of whatever this object collides with; the static blood flag is cleared elsewhere,
 * by StaticEnemyAI1.
 */
using      System;
using      UnityEngine;

[Serializable]
public class MIniTanksBulletCollision      : MonoBehaviour
{

public		static	bool	isDrawBloodTexture;
private		float alpha;
		
		public virtual void OnCollisionEnter(Collision other)
		{
		
		
		print("minitank bullet is hitting:    "+other.gameObject.tag);
		}

}

/*
 * Switches an enemy between its patrol script and its StaticEnemyAI1 script each frame, so exactly
 * one of the two runs.
 */
using      System;
using      UnityEngine;

[Serializable]
public class EnemyScriptActiveDeactive      : MonoBehaviour
{
        public	PatrolBehavior		patrolScript;
        public	StaticEnemyAI1		AIscript;

        public	Transform			player;
		public	Transform			enemy;
		
		
		
		public EnemyScriptActiveDeactive()
		{
			
		
			
		}
		
		/// <summary>
		/// Patrol runs first until the first Update decides otherwise.
		/// </summary>
		public virtual void Start()
		{
			patrolScript.enabled =true;
			AIscript.enabled =false;
		}
		public virtual void Update ()
		{
		
		// The range is StaticEnemyAI1's shared static distance (50 unless changed). A death clip
		// playing on this object also keeps the AI script running, so a dying enemy does not fall
		// back to patrolling.
		if(   Vector3.Distance(enemy.position, player.position) < StaticEnemyAI1.enemyActivationDistance
		   || this.GetComponent<Animation>().IsPlaying("Daying_on_belt") 
		   || this.GetComponent<Animation>().IsPlaying("Daying_on_back") 
		   || this.GetComponent<Animation>().IsPlaying("MG_Die_on_back") 
		   || this.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
		   )
		{
		
		 patrolScript.enabled = false;
         AIscript.enabled = true;
		
		}
		else
		{
		
		patrolScript.enabled = true;
        AIscript.enabled = false;
		
		}
		
		}
		
}

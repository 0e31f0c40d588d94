/*
 * Enables the StaticEnemyAIleft script once the "L200-FBX" object, found in Start, is within
 * ZombiActivation units (default 10) of enemy; it is never switched back off here.
 */
using System;
using UnityEngine;

[Serializable]
public class CodeActivationleft : MonoBehaviour
{
	public StaticEnemyAIleft AIscript;
	public	Transform enemy;
	public	Transform player;

	public	float ZombiActivation;

	public CodeActivationleft()
	{
		ZombiActivation=10;
	}

	public virtual void Start()
	{
		player =GameObject.Find ("L200-FBX").transform;
	}

	public virtual void Update()
	{
		if( Vector3.Distance( player.position, enemy.position ) <= ZombiActivation )		
		AIscript.enabled = true;
		
	}
}

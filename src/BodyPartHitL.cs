using System;
using UnityEngine;

/// <summary>
/// A gun hit on this body part kills the enemy: it sets the key that StaticEnemyAIleft reads and clears.
/// </summary>
[Serializable]
public class BodyPartHitL : MonoBehaviour
{
	public virtual void Hit()
	{
		PlayerPrefs.SetInt("die_onfireL", 1);
	}
}

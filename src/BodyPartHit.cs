using System;
using UnityEngine;

/// <summary>
/// A gun hit on this body part kills the enemy: it sets the key that StaticEnemyAIC reads and clears.
/// </summary>
[Serializable]
public class BodyPartHit : MonoBehaviour
{
	public virtual void Hit()
	{
		PlayerPrefs.SetInt("die_onfireS", 1);
	}
}

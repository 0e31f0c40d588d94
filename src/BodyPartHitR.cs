using System;
using UnityEngine;

/// <summary>
/// A gun hit on this body part kills the enemy: it sets the key that StaticEnemyAIright reads and clears.
/// </summary>
[Serializable]
public class BodyPartHitR : MonoBehaviour
{
	public virtual void Hit()
	{
		PlayerPrefs.SetInt("die_onfireR", 1);
	}
}

using System;
using UnityEngine;

/// <summary>
/// While enemiesStop is set, the enemies clear their attack flags.
/// </summary>
[Serializable]
public class SniperEnemyAI : MonoBehaviour
{
	public static bool enemiesStop;
}

using System;
using UnityEngine;

/// <summary>
/// Set in StaticEnemyAI1's inspector; nothing reads it.
/// </summary>
[Serializable]
public class PlayerRotation : MonoBehaviour
{
}

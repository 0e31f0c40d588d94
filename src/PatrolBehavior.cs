using System;
using UnityEngine;

/// <summary>
/// While enabled, walks its object from waypoint to waypoint at speed units per second, in a loop.
/// </summary>
[Serializable]
public class PatrolBehavior : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 2;
	int current;

	public virtual void Update()
	{
		Vector3 toWaypoint = waypoints[current].position - transform.position;
		float step = speed * Time.deltaTime;
		if (toWaypoint.magnitude <= step)
		{
			transform.position = waypoints[current].position;
			current = (current + 1) % waypoints.Length;
		}
		else
			transform.position += toWaypoint / toWaypoint.magnitude * step;
	}
}

/*
 * Plain serializable holder of four speed thresholds with their defaults.
 */
using UnityEngine;

[System.Serializable]
public class MinSpeed {
	public float jumpUp = 0.1f;
	public float fallDown = 0.1f;
	public float sideSpeed = 0.2f;
	public float deathSpeed = 3.0f;
}

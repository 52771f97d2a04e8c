/*
 * Spins its object every frame by speedDirections degrees, after Update.
 */
using UnityEngine;

[System.Serializable]

public class ObjectRotator : MonoBehaviour {
		public Vector3 speedDirections;

		public void LateUpdate () {
			gameObject.transform.Rotate(speedDirections);
		}
}

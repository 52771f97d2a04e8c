/*
 * Destroys its game object once its renderer is no longer visible to any camera.
 */
using System;
using UnityEngine;

[System.Serializable]
public class true_false : MonoBehaviour
{
	public true_false()
	{
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}

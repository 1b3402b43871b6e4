/*
 * Applies one random rotation at start, with each axis drawn between minus and plus its maximum.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class RandomRotation : MonoBehaviour
{
	public float rotationMaxX;
	public float rotationMaxY;
	public float rotationMaxZ;

	public RandomRotation()
	{
		// By default only the Y angle varies, up to a full turn either way.
		rotationMaxY = 360;
	}

	public void Start()
	{
		var rotationX = UnityEngine.Random.Range(-rotationMaxX, rotationMaxX);
		var rotationY = UnityEngine.Random.Range(-rotationMaxY, rotationMaxY);
		var rotationZ = UnityEngine.Random.Range(-rotationMaxZ, rotationMaxZ);
		transform.Rotate(rotationX, rotationY, rotationZ);
	}
}

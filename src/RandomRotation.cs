/*
 * RandomRot turns the object about its own position, around the world axis, by a random angle
 * between angleMin and angleMax; repeated calls add up rather than replace.
 */
using System;
using UnityEngine;

public class RandomRotation : MonoBehaviour
{
	private void Awake()
	{
	}

	public void RandomRot()
	{
		base.transform.RotateAround(base.transform.position, this.axis, UnityEngine.Random.Range(this.angleMin, this.angleMax));
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public float angleMin;

	public Vector3 axis = Vector3.up;

	public float angleMax = 360f;
}

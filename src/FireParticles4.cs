/*
 * Spawns a ParticleA copy where a left click's camera ray hits a collider within 200 units, then
 * removes it after 12 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class FireParticles4 : MonoBehaviour
{
	public GameObject ParticleA;

	public void Update()
	{
		RaycastHit hit;
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 200))
		{
			var clonedParticle = Instantiate<GameObject>(ParticleA, hit.point, Quaternion.identity);
			Destroy(clonedParticle, 12);
		}
	}
}

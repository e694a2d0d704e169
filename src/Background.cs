/*
 * Spins each listed planet about its own local up axis at rotationSpeed degrees per second; a null
 * list skips everything.
 */
using System.Collections.Generic;
using UnityEngine;
public class Background : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> planets;
	[SerializeField]
	private float rotationSpeed;
	private void Update()
	{
		if (this.planets == null)
		{
			return;
		}
		foreach (GameObject current in this.planets)
		{
			current.transform.Rotate(Vector3.up * this.rotationSpeed * Time.deltaTime);
		}
	}
}

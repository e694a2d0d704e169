/*
 * Base for unit weapons; a subclass fires at a target from a given transform.
 */
using UnityEngine;
public abstract class UnitWeapon : MonoBehaviour
{
	public Unit UnitThatOwnsThisWeapon
	{
		get;
		set;
	}
	public abstract void Shoot(Transform transform, Unit target);
}

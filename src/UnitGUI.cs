/*
 * Finds the first HealthBar on this object or its children at Start.
 */
using UnityEngine;
public class UnitGUI : MonoBehaviour
{
	public HealthBar UnitHealthBar
	{
		get;
		private set;
	}
	private void Start()
	{
		this.UnitHealthBar = base.GetComponentInChildren<HealthBar>();
	}
}

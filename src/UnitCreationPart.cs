/*
 * Describes a buildable unit: its serialized type, a settable build location and a two-part Cost
 * looked up from that type.
 */
using System;
using UnityEngine;
public class UnitCreationPart : MonoBehaviour
{
	[SerializeField]
	private UnitType _type;
	public UnitType Type
	{
		get
		{
			return this._type;
		}
	}
	public Transform BuildingLocation
	{
		get;
		set;
	}
	public Vector2 Cost
	{
		get
		{
			// Each type maps to a fixed pair, so WORKER gives (50, 50); a value outside the listed
			// cases yields zero.
			UnitType type = this._type;
			switch (type)
			{
			case UnitType.CITYSHIP:
				return new Vector2(1000f, 1000f);
			case UnitType.FIGHTER:
				return new Vector2(100f, 100f);
			case UnitType.BATTLESHIP:
				return new Vector2(150f, 150f);
			case UnitType.WORKER:
				return new Vector2(50f, 50f);
			case UnitType.DOCK:
				return new Vector2(250f, 500f);
			case UnitType.WEAPON:
				return new Vector2(200f, 700f);
			case UnitType.ENGINE:
				return new Vector2(700f, 500f);
			case UnitType.TOWER:
				return new Vector2(1500f, 2000f);
			default:
				return Vector2.zero;
			}
		}
	}
}

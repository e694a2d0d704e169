/*
 * Holds a unit's editable health, armour, range and creation time, and records the starting health
 * as MaxHealth at Start. Damage lowers health through armour, destroys the unit once health
 * reaches zero or below, and alerts the owning player. DestroyMe takes the unit off its player's
 * records before removing the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class UnitStats : MonoBehaviour
{
	[SerializeField]
	private float health;
	[SerializeField]
	private float armour;
	[SerializeField]
	private float actionRange;
	[SerializeField]
	private float creationTime;
	public float Armour
	{
		get
		{
			return this.armour;
		}
		set
		{
			this.armour = value;
		}
	}
	public float Health
	{
		get
		{
			return this.health;
		}
		set
		{
			this.health = value;
		}
	}
	public float ActionRange
	{
		get
		{
			return this.actionRange;
		}
		set
		{
			this.actionRange = value;
		}
	}
	public float CreationTime
	{
		get
		{
			return this.creationTime;
		}
		set
		{
			this.creationTime = value;
		}
	}
	public float MaxHealth
	{
		get;
		set;
	}
	private void Start()
	{
		this.MaxHealth = this.health;
	}
	public void Damage(float damageValue)
	{
		// A unit already at or below zero ignores further hits, so the same unit does not trigger
		// DestroyMe twice.
		if (this.health <= 0f)
		{
			return;
		}
		// Damage above armour applies in full; otherwise it is scaled by damage over armour. For
		// example, damage 5 against armour 10 costs 5/10*5 = 2.5 health.
		this.health -= ((this.armour < damageValue) ? damageValue : (damageValue / this.armour * damageValue));
		if (this.health <= 0f)
		{
			this.DestroyMe();
		}
		// These alerts run even after DestroyMe, because Destroy takes effect only at frame end.
		Unit component = base.GetComponent<Unit>();
		Player player = component.GetPlayer();
		player.NotifyObservers(new UnderAttackEvent(player.UserInterface));
		player.NotifyObservers(new UnitSelectionEvent(player, new List<Unit>(), new List<Unit>()));
	}
	public void Repair(float repairValue)
	{
		this.health += repairValue;
	}
	public void DestroyMe()
	{
		// A lost cityship ends the match outside build index 1, lost if it was the human player's and
		// won if not. In build index 1, a lost worker ends it instead.
		Unit component = base.GetComponent<Unit>();
		Player player = component.GetPlayer();
		UnitType type = component.Info.Type;
		if (component.Info.Type == UnitType.CITYSHIP && SceneManager.GetActiveScene().buildIndex != 1)
		{
			Game.game.EndGame(player != Game.game.HumanPlayer);
		}
		else if (component.Info.Type == UnitType.WORKER && SceneManager.GetActiveScene().buildIndex == 1)
		{
			Game.game.EndGame(false);
		}
		UnitType unitType = type;
		// Docks, engines, towers and weapons are cityship parts: they leave the cityship list and
		// notify the cityship instead of changing population.
		if (unitType != UnitType.DOCK && unitType != UnitType.ENGINE && unitType != UnitType.TOWER && unitType != UnitType.WEAPON)
		{
			player.Units.RemoveUnit(component);
			player.NotifyObservers(new PopulationChangeEvent(player, -1, 0));
		}
		else
		{
			player.Units.RemoveCityshipUnit(component);
			player.Units.GetUnitByType(UnitType.CITYSHIP).NotifyObservers(new CityshipUnitDestroyed(player.Units.GetUnitByType(UnitType.CITYSHIP), component, component.GetComponentInParent<BuildablePart>()));
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
}

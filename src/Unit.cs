/*
 * A game unit that broadcasts its events to a list of observers. Start builds the base observers,
 * sets state to IDLE, caches its info, stats and GUI, adds a commander, then attaches role
 * components according to UnitType. The cityship gets an extra observer, and cityship parts
 * announce themselves to their owner's cityship. Mouse hover is reported both to the unit's own
 * observers and to the human player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Unit : Subject
{
	private UnitState state;
	public UnitInfo Info
	{
		get;
		set;
	}
	public UnitStats Stats
	{
		get;
		set;
	}
	public UnitCommander Commander
	{
		get;
		set;
	}
	public UnitGUI GraphicalUserInterface
	{
		get;
		set;
	}
	public List<SpecificUnitComponent> Components
	{
		get;
		set;
	}
	public UnitState State
	{
		get
		{
			return this.state;
		}
		set
		{
			// While observers handle the event, the field still holds the old state.
			base.NotifyObservers(new UnitStateChangeEvent(this, this.state, value));
			this.state = value;
		}
	}
	private void Start()
	{
		// This list must exist before State is first set below, because the setter notifies it.
		base.observers = new List<Observer>
		{
			new UnitStateChangeObserver(),
			new UnitCommandObserver(),
			new UnitGUIObserver()
		};
		this.State = UnitState.IDLE;
		this.Info = base.GetComponent<UnitInfo>();
		this.Stats = base.GetComponent<UnitStats>();
		this.Commander = base.gameObject.AddComponent<UnitCommander>();
		this.Components = new List<SpecificUnitComponent>();
		this.GraphicalUserInterface = base.gameObject.GetComponentInChildren<UnitGUI>();
		UnitType type = this.Info.Type;
		switch (type)
		{
		case UnitType.CITYSHIP:
			this.Components.Add(base.gameObject.AddComponent<UnitBuildingComponent>());
			this.Components.Add(base.gameObject.AddComponent<UnitBattleComponent>());
			base.observers.Add(new CityshipObserver());
			break;
		case UnitType.FIGHTER:
			this.Components.Add(base.gameObject.AddComponent<UnitMovementComponent>());
			this.Components.Add(base.gameObject.AddComponent<UnitBattleComponent>());
			break;
		case UnitType.BATTLESHIP:
			this.Components.Add(base.gameObject.AddComponent<UnitMovementComponent>());
			this.Components.Add(base.gameObject.AddComponent<UnitBattleComponent>());
			break;
		case UnitType.WORKER:
			this.Components.Add(base.gameObject.AddComponent<UnitMovementComponent>());
			this.Components.Add(base.gameObject.AddComponent<UnitGatherComponent>());
			break;
		case UnitType.DOCK:
			this.CityshipUnitNotification();
			this.Components.Add(base.gameObject.AddComponent<UnitBuildingComponent>());
			base.gameObject.AddComponent<DockGUI>();
			break;
		case UnitType.TOWER:
			this.CityshipUnitNotification();
			break;
		case UnitType.WEAPON:
			this.CityshipUnitNotification();
			this.Components.Add(base.gameObject.AddComponent<UnitBattleComponent>());
			break;
		case UnitType.ENGINE:
			this.CityshipUnitNotification();
			break;
		}
	}
	public Player GetPlayer()
	{
		// Ownership comes from the hierarchy: the first Player on this object or any parent.
		return base.GetComponentInParent<Player>();
	}
	private void OnMouseEnter()
	{
		base.NotifyObservers(new UnitMouseOverEvent(this));
		Player humanPlayer = Game.game.HumanPlayer;
		humanPlayer.NotifyObservers(new MouseOverEvent(humanPlayer, this, this.Info.Name.ToUpper()));
	}
	private void OnMouseExit()
	{
		base.NotifyObservers(new UnitMouseExitEvent(this));
		Player humanPlayer = Game.game.HumanPlayer;
		humanPlayer.NotifyObservers(new MouseOverExitEvent(humanPlayer, this));
	}
	private void CityshipUnitNotification()
	{
		// Any NullReferenceException here, such as from a missing owner, is swallowed so Start
		// keeps going without the notification.
		try
		{
			Unit unitByType = this.GetPlayer().Units.GetUnitByType(UnitType.CITYSHIP);
			unitByType.NotifyObservers(new CityshipUnitCreated(unitByType, this));
		}
		catch (NullReferenceException)
		{
		}
	}
}

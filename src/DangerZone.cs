/*
 * A hazard area that damages units inside it. Units entering or leaving its trigger are kept in a
 * list, and once per second each of them loses a tenth of its maximum health, with an explosion
 * effect and a hurt event. If expandable, it alternates between COOLDOWN and EXPANDING every
 * timeAfterChangeState seconds, notifies the human player when expansion starts, and grows in x
 * and z while expanding. Pausing or ending the game stops both damage and growth. Hovering sends
 * helper text to the human player.
 */
using System.Collections.Generic;
using UnityEngine;

public class DangerZone : MonoBehaviour
{
    private GameObject explosion;
    [SerializeField]
    private bool expandable;
    [SerializeField]
    private float expandModifier;
    private enum DangerZoneState { EXPANDING, COOLDOWN}
    private DangerZoneState state;
    [SerializeField]
    private float timeAfterChangeState;
    private float currentTime;
    private List<Unit> unitsToDamage;
    /// <summary>
    /// Seconds since the last damage tick.
    /// </summary>
    private float currentDamageTime;

    // Use this for initialization
    void Start()
    {
        this.state = DangerZoneState.COOLDOWN;
        this.explosion = Resources.Load<GameObject>("Explosion");
        this.currentTime = 0.0f;
        this.unitsToDamage = new List<Unit>();
        currentDamageTime = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Game.game.State == Game.GameState.PAUSED || Game.game.State == Game.GameState.OVER)
        {
            return;
        }
        currentDamageTime += Time.deltaTime;
        // Damage tick. For example, a unit with a maximum health of 100 loses 10 per second spent
        // inside.
        if(currentDamageTime > 1.0f)
        {
            DamageAllUnitsInDangerZone();
            currentDamageTime = 0.0f;
        }
        if(!this.expandable)
        {
            return;
        }
        this.currentTime += Time.deltaTime;
        // The change of state happens on the frame after the timer passes timeAfterChangeState,
        // and that frame already runs the new state below.
        if(this.currentTime > this.timeAfterChangeState)
        {
            this.currentTime = 0.0f;
            switch(this.state)
            {
                case DangerZoneState.COOLDOWN:
                    Player player = Game.game.HumanPlayer;
                    player.NotifyObservers(new DangerZoneExpandEvent(player));
                    this.state = DangerZoneState.EXPANDING;
                    break;
                case DangerZoneState.EXPANDING:
                    this.state = DangerZoneState.COOLDOWN;
                    break;
            }
        }
        switch(this.state)
        {
            case DangerZoneState.EXPANDING:
                Expand();
                break;
            case DangerZoneState.COOLDOWN:
                break;
        }
    }

    private void Expand()
    {
        // Scale grows equally in x and z by expandModifier per second, while y is unchanged. For
        // example, modifier 2 over a 5 second expansion adds 10 to each.
        this.transform.localScale += new Vector3(1.0f, 0.0f, 1.0f) * this.expandModifier * Time.deltaTime;
    }

    private void OnTriggerEnter(Collider col)
    {
        Unit unit = col.GetComponent<Unit>();
        if(unit == null)
        {
            return;
        }
        this.unitsToDamage.Add(unit);
        
    }

    private void OnTriggerExit(Collider col)
    {
        Unit unit = col.GetComponent<Unit>();
        if (unit == null)
        {
            return;
        }
        // Removes one matching entry from the damage list.
        this.unitsToDamage.Remove(unit);
    }
    
    private void OnMouseEnter()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverEvent(player, this, "DANGER ZONE: It EXPANDS over time. AVOID it with your UNITS or they shall be DESTROYED."));
    }

    private void OnMouseExit()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverExitEvent(player, this));
    }

    private void DamageAllUnitsInDangerZone()
    {
        for(int i = 0; i < unitsToDamage.Count; i++)
        {
            Unit unit = unitsToDamage[i];
            // A destroyed unit compares equal to null in Unity, so it is dropped from the list.
            // Decrementing i makes the next pass check the element that moved into this slot.
            if(unit == null)
            {
                unitsToDamage.RemoveAt(i);
                i--;
                continue;
            }
            unit.Stats.Damage(unit.Stats.MaxHealth * 0.1f);
            // Each explosion effect is removed after one second.
            Destroy(Instantiate(explosion, unit.transform.position, Quaternion.identity), 1f);
            unit.NotifyObservers(new UnitHurtEvent(unit, null));
        }
    }
}

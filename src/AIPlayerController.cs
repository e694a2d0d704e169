/*
 * Runs a computer opponent on a timed cycle. Each time the accumulated unpaused time passes
 * Cooldown, the state moves from spawning to patrolling to attacking and back to spawning, and
 * every frame the current state's action runs. Finishing an attack raises MaxUnitCount and
 * Cooldown, so each cycle aims for a larger force and waits longer. After each step, a distance
 * check against the human player's CITYSHIP can switch to FINAL_BATTLE, which has no way out and
 * keeps spawning and attacking.
 */
using UnityEngine;

public class AIPlayerController : PlayerControl
{
    private PlayerUnitManager units;

    public int MaxUnitCount { get; set; }

    /// <summary>
    /// The cooldown between each state.
    /// </summary>
    public float Cooldown;
    /// <summary>
    /// Seconds since the last state step. It is reset to zero on each step, so any time past
    /// Cooldown is dropped.
    /// </summary>
    private float currentTime;

    private enum AIPlayerState { SPAWNING, PATROLLING, ATTACKING, FINAL_BATTLE }
    private AIPlayerState state;

    private void Start()
    {
        this.units = this.GetComponent<Player>().Units;
        this.state = AIPlayerState.SPAWNING;
    }

    private void Update()
    {
        // While paused or over, the timer does not advance and no orders are issued.
        if(Game.game.State == Game.GameState.PAUSED || Game.game.State == Game.GameState.OVER)
        {
            return;
        }

        this.currentTime += Time.deltaTime;
        // For example, with Cooldown 20 the state steps on the first frame after more than 20
        // seconds have been counted.
        if(this.currentTime > this.Cooldown)
        {
            this.currentTime = 0.0f;
            switch(this.state)
            {
                case AIPlayerState.SPAWNING:
                    SpawnUnits();
                    this.state = AIPlayerState.PATROLLING;
                    FinalBattleCheck();
                    break;
                case AIPlayerState.PATROLLING:
                    this.state = AIPlayerState.ATTACKING;
                    Player player = Game.game.HumanPlayer;
                    player.NotifyObservers(new EnemyAttackEvent(player));
                    FinalBattleCheck();
                    break;
                case AIPlayerState.ATTACKING:
                    this.state = AIPlayerState.SPAWNING;
                    // The unit cap grows by one per cycle only while the result stays below 80, so
                    // it stops at 79. Cooldown grows by 10 only while the result stays below 120,
                    // so starting from 5 it stops at 115.
                    if(this.MaxUnitCount + 1 < 80)
                    {
                        this.MaxUnitCount += 1;
                    }
                    if(Cooldown + 10.0f < 120.0f)
                    {
                        Cooldown += 10.0f;
                    }
                    FinalBattleCheck();
                    break;
                case AIPlayerState.FINAL_BATTLE:
                    // In FINAL_BATTLE each timer tick adds a spawn pass on top of the attack that
                    // runs every frame.
                    SpawnUnits();                    
                    break;
            }
        }
        switch (this.state)
        {
            case AIPlayerState.SPAWNING:
                SpawnUnits();           
                break;
            case AIPlayerState.PATROLLING:
                // A new random point in a 200 by 200 square on the +x and +z side of this player,
                // at height 0, is picked every frame. Only idle units take it.
                AddCommandToAllUnits(new MoveCommand(new Vector3(this.transform.position.x + Random.Range(0.0f, 200.0f), 0.0f, this.transform.position.z + Random.Range(0.0f, 200.0f)), MoveCommandType.DEFAULT, this.units.Units));
                break;
            case AIPlayerState.ATTACKING:
                Attack();
                break;
            case AIPlayerState.FINAL_BATTLE:
                Attack();
                break;
        }
    }


    private void SpawnUnits()
    {
        // The loop stops once the count plus one reaches the cap, so spawning fills to
        // MaxUnitCount minus one. For example, with a cap of 5 and 2 units it spawns two and stops
        // at 4.
        if(units.Units.Count > MaxUnitCount)
        {
            return;
        }
        int[] unitsToSpawn = { 1, 2 };
        for(int i = 0; i < this.MaxUnitCount; i++)
        {
            if (units.Units.Count + 1 >= this.MaxUnitCount)
            {
                return;
            }
            // Each spawn picks unit type value 1 or 2 at random.
            units.CreateUnit((UnitType)unitsToSpawn[Random.Range(0, unitsToSpawn.Length)], this.transform);
        }
    }

    /// <summary>
    /// Skips destroyed entries and busy units, and hands the same command instance to every idle
    /// unit.
    /// </summary>
    private void AddCommandToAllUnits(UnitCommand command)
    {
        for (int i = 0; i < units.Units.Count; i++)
        {
            if (units.Units[i] == null)
            {
                continue;
            }

            if(units.Units[i].State != UnitState.IDLE)
            {
                continue;
            }
            
            units.Units[i].Commander.AddCommand(command);
        }
    }

    private void Attack()
    {
        // The target is the first live WORKER of the human player. If there is none, a null target
        // is passed to AttackCommand.
        Player player = Game.game.HumanPlayer;
        PlayerUnitManager playerUnits = player.Units;
        Unit target = null;
        for (int i = 0; i < playerUnits.Units.Count; i++)
        {
            Unit checkedUnit = playerUnits.Units[i];
            if(checkedUnit == null)
            {
                continue;
            }
            if(checkedUnit.Info.Type == UnitType.WORKER)
            {
                target = checkedUnit;
                break;
            }
        }
        AddCommandToAllUnits(new AttackCommand(target));
    }

    private void FinalBattleCheck()
    {
        // Switches to the final battle when this player is closer than 100 world units to the
        // human's CITYSHIP.
        if (Vector3.Distance(Game.game.HumanPlayer.Units.GetUnitByType(UnitType.CITYSHIP).transform.position, this.transform.position) < 100.0f)
        {
            this.state = AIPlayerState.FINAL_BATTLE;
        }
    }

}

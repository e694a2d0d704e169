/*
 * Builds, through EngineHost, what the game would otherwise load from assets. Register fills the
 * host with resources by path and scene builders by index, so it must run before any scene is
 * loaded. Each builder clears Buttons, creates GameObjects and their components, and writes their
 * serialized fields through Set by reflection. BuildUnit makes both the Units/ prefabs (no parent,
 * at the origin) and the units placed on the map. Scenes 1 and 2 share the map builder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// What Unity's asset database and scene files hold: blank placeholder art, the prefabs in
    /// Resources, the menu (scene 0) and the map (scenes 1 and 2, chapters 1 and 2).
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// UI buttons of the current scene and what a click on each calls.
        /// </summary>
        public static Dictionary<string, Action> Buttons = new Dictionary<string, Action>();

        public static void Register()
        {
            EngineHost.Reset();
            LayerMask.SetLayerName(9, "Icon");
            foreach (string sprite in new[] { "build", "attack", "move", "gather_solar", "gather_metal" })
            {
                // Paths are folder plus bare name, e.g. "secondary_commands/build", and the sprite
                // itself is named "build".
                EngineHost.RegisterResource("secondary_commands/" + sprite, new Sprite { name = sprite });
            }
            foreach (string clip in new[] { "click", "Sing1", "Sing2", "Sing3", "Sing4", "Sing5" })
            {
                EngineHost.RegisterResource("Sounds/" + clip, new AudioClip { name = clip });
            }
            GameObject bomb = new GameObject("Bomb");
            bomb.AddComponent<Bomb>();
            bomb.AddComponent<AudioSource>();
            bomb.AddComponent<Rigidbody>();
            // A trigger reports overlaps instead of blocking, so the 2x2x2 box detects what it
            // touches without pushing it.
            AddBox(bomb, new Vector3(2f, 2f, 2f)).isTrigger = true;
            EngineHost.RegisterResource("Bomb", bomb);
            GameObject explosion = new GameObject("Explosion");
            explosion.AddComponent<AudioSource>();
            EngineHost.RegisterResource("Explosion", explosion);
            foreach (UnitType type in Enum.GetValues(typeof(UnitType)))
            {
                // One prefab per UnitType member at "Units/" plus the enum name, e.g.
                // "Units/WORKER", the same path PlayerUnitManager.CreateUnit loads, where
                // Instantiate sets the copy's position.
                EngineHost.RegisterResource("Units/" + type, BuildUnit(type, type.ToString(), null, Vector3.zero));
            }
            EngineHost.RegisterScene(0, BuildMenu);
            // Both chapters get the same map; only the chapter text shown in the menu differs
            // between them.
            EngineHost.RegisterScene(1, BuildMap);
            EngineHost.RegisterScene(2, BuildMap);
        }

        private static void BuildMenu()
        {
            // Each builder clears Buttons first, so the "button" input only reaches buttons of the
            // scene last built.
            Buttons.Clear();
            new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
            GameObject menu = new GameObject("Menu");
            menu.AddComponent<Animator>().AddState("Play", new StartGame());
            Menu menuScript = menu.AddComponent<Menu>();
            Text info = new GameObject("Info").AddComponent<Text>();
            // The chapters sit at x -3 and 3 and share the one Info Text.
            Chapter(1, "Bring a WORKER to the FINISH. Losing a WORKER loses the chapter.", new Vector3(-3f, 0f, 0f), info);
            Chapter(2, "Bring a WORKER to the FINISH. Losing the CITYSHIP loses the chapter.", new Vector3(3f, 0f, 0f), info);
            new GameObject("Exit").AddComponent<Text>().text = "EXIT";
            // Exit is the menu's only Buttons entry; the chapters have box colliders but no entry
            // here.
            Buttons["Exit"] = menuScript.Exit;
        }

        private static void Chapter(int number, string text, Vector3 position, Text info)
        {
            GameObject chapter = new GameObject("Chapter" + number);
            chapter.transform.position = position;
            AddBox(chapter, new Vector3(2f, 1f, 1f));
            chapter.AddComponent<Animator>().AddState("Play", new PlayBehaviour());
            Chapter script = chapter.AddComponent<Chapter>();
            // The field names must match Chapter's own field names, or Set throws while the menu
            // is built.
            Set(script, "chapterNumber", number);
            Set(script, "chapterInfo", text);
            Set(script, "infoText", info);
        }

        private static void BuildMap()
        {
            Buttons.Clear();
            // Children of this object make up the human player: its UI and its units.
            Transform human = PlayerObject("Human", 1, Color.blue, PlayerType.HUMAN, Vector3.zero);
            GameObject ui = Child(human, "PlayerUI", Vector3.zero);
            ui.AddComponent<Animator>().AddState("EndGame", new EndGame());
            ui.AddComponent<PlayerUI>();
            foreach (PlayerUI.PlayerUIElement element in Enum.GetValues(typeof(PlayerUI.PlayerUIElement)))
            {
                // Each Text is named after its enum member, the same string PlayerUI.SetText looks
                // up, since PlayerUI keys its Texts by GameObject name.
                Child(ui.transform, element.ToString(), Vector3.zero).AddComponent<Text>();
            }
            GameObject cursor = Child(ui.transform, "PlayerCursor", Vector3.zero);
            cursor.AddComponent<Animator>();
            cursor.AddComponent<Image>();
            cursor.AddComponent<PlayerCursor>();
            Child(cursor.transform, "Indicator", Vector3.zero).AddComponent<Image>();
            Transform cityship = BuildUnit(UnitType.CITYSHIP, "Cityship", human, Vector3.zero).transform;
            string[] slots = { "DockSlot", "WeaponSlot", "EngineSlot", "TowerSlot" };
            UnitType[] parts = { UnitType.DOCK, UnitType.WEAPON, UnitType.ENGINE, UnitType.TOWER };
            for (int i = 0; i < slots.Length; i++)
            {
                // Local x is -45 + 30i, giving -45, -15, 15 and 45, all 40 behind the cityship's
                // centre.
                GameObject slot = Child(cityship, slots[i], new Vector3(-45f + 30f * i, 0f, -40f));
                slot.layer = 8;
                AddBox(slot, new Vector3(12f, 4f, 12f));
                slot.AddComponent<Renderer>();
                // slots and parts pair by index, so both arrays must keep the same length and
                // order.
                Set(slot.AddComponent<BuildablePart>(), "_type", parts[i]);
            }
            // BuildUnit sets the world position after parenting, so these are map coordinates, not
            // offsets from the player.
            BuildUnit(UnitType.WORKER, "Worker1", human, new Vector3(-30f, 0f, 30f));
            BuildUnit(UnitType.WORKER, "Worker2", human, new Vector3(-10f, 0f, 30f));
            BuildUnit(UnitType.FIGHTER, "Fighter1", human, new Vector3(20f, 0f, 30f));
            BuildUnit(UnitType.FIGHTER, "Fighter2", human, new Vector3(40f, 0f, 30f));

            Transform computer = PlayerObject("Computer", 2, Color.red, PlayerType.COMPUTER, new Vector3(150f, 0f, 150f));
            // The enemy fighters flank the computer player's position, 10 to either side on x.
            BuildUnit(UnitType.FIGHTER, "EnemyFighter1", computer, new Vector3(140f, 0f, 150f));
            BuildUnit(UnitType.FIGHTER, "EnemyFighter2", computer, new Vector3(160f, 0f, 150f));

            Set(MapObject("Metal", new Vector3(-80f, 0f, 80f), new Vector3(16f, 8f, 16f)).AddComponent<Resource>(), "_type", ResourceType.METAL);
            Set(MapObject("Solar", new Vector3(-120f, 0f, 40f), new Vector3(16f, 8f, 16f)).AddComponent<Resource>(), "_type", ResourceType.SOLAR_POWER);
            GameObject zone = MapObject("DangerZone", new Vector3(100f, 0f, -60f), new Vector3(20f, 10f, 20f));
            // As a trigger, the zone lets units enter it rather than stopping them at its edge.
            zone.GetComponent<BoxCollider>().isTrigger = true;
            DangerZone danger = zone.AddComponent<DangerZone>();
            Set(danger, "expandable", true);
            Set(danger, "expandModifier", 0.1f);
            Set(danger, "timeAfterChangeState", 20f);
            GameObject finish = MapObject("Finish", new Vector3(-150f, 0f, -60f), new Vector3(20f, 10f, 20f));
            finish.GetComponent<BoxCollider>().isTrigger = true;
            // WORKER matches the chapter texts, which ask for a WORKER brought to the FINISH.
            Set(finish.AddComponent<Finish>(), "UnitTypeToFinishThisLevel", UnitType.WORKER);
            // The box is centred at y -1 with height 2, so its top face lies at y 0.
            MapObject("Grid", new Vector3(0f, -1f, 0f), new Vector3(4000f, 2f, 4000f)).AddComponent<WorldGrid>();

            GameObject background = new GameObject("Background");
            List<GameObject> planets = new List<GameObject>
            {
                Child(background.transform, "Planet1", new Vector3(500f, 200f, 1500f)),
                Child(background.transform, "Planet2", new Vector3(-800f, 300f, 2000f))
            };
            planets.ForEach(planet => planet.AddComponent<Renderer>());
            Background spin = background.AddComponent<Background>();
            // The list itself is assigned, so the planets listed are the ones Background receives.
            Set(spin, "planets", planets);
            Set(spin, "rotationSpeed", 10f);
        }

        private static Transform PlayerObject(string name, int id, Color color, PlayerType type, Vector3 position)
        {
            GameObject go = new GameObject(name);
            go.transform.position = position;
            Player player = go.AddComponent<Player>();
            // The id, name, colour and type fill Player's private fields as a scene file would.
            Set(player, "_id", id);
            Set(player, "_name", name);
            Set(player, "_color", color);
            Set(player, "_type", type);
            return go.transform;
        }

        private static GameObject MapObject(string name, Vector3 position, Vector3 size)
        {
            GameObject go = new GameObject(name);
            go.transform.position = position;
            // Map objects get a box collider of the given size and a renderer, with no parent.
            AddBox(go, size);
            go.AddComponent<Renderer>();
            return go;
        }

        /// <summary>
        /// A unit as its prefab holds it: stats, a collider, a "Model" child renderer, a health bar under
        /// a UnitGUI, an agent on movers, a bomb weapon on armed units and, on the dock, its creation
        /// buttons.
        /// </summary>
        private static GameObject BuildUnit(UnitType type, string name, Transform parent, Vector3 position)
        {
            // health, armour, action range, creation time, size, agent speed (0: does not move)
            float[] s;
            // Each row lists the six values named above, in that order.
            switch (type)
            {
                case UnitType.CITYSHIP: s = new[] { 1000f, 20f, 60f, 60f, 20f, 0f }; break;
                case UnitType.FIGHTER: s = new[] { 100f, 5f, 40f, 5f, 8f, 30f }; break;
                case UnitType.BATTLESHIP: s = new[] { 250f, 15f, 50f, 10f, 12f, 15f }; break;
                case UnitType.WORKER: s = new[] { 60f, 2f, 25f, 3f, 6f, 20f }; break;
                case UnitType.DOCK: s = new[] { 400f, 10f, 0f, 5f, 14f, 0f }; break;
                case UnitType.WEAPON: s = new[] { 300f, 10f, 60f, 5f, 14f, 0f }; break;
                case UnitType.ENGINE: s = new[] { 300f, 10f, 0f, 5f, 14f, 0f }; break;
                // Any type without its own case, such as TOWER, gets 500 health and no movement.
                default: s = new[] { 500f, 10f, 0f, 10f, 14f, 0f }; break;
            }
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.parent = parent;
            }
            go.transform.position = position;
            go.AddComponent<Unit>();
            UnitInfo info = go.AddComponent<UnitInfo>();
            Set(info, "_type", type);
            Set(info, "_name", type.ToString().ToLower());
            UnitStats stats = go.AddComponent<UnitStats>();
            Set(stats, "health", s[0]);
            Set(stats, "armour", s[1]);
            Set(stats, "actionRange", s[2]);
            Set(stats, "creationTime", s[3]);
            // Cityship parts stand taller than their slot, so the pointer finds the part first.
            AddBox(go, new Vector3(s[4], type >= UnitType.DOCK ? 12f : s[4], s[4]));
            GameObject model = Child(go.transform, "Model", Vector3.zero);
            model.tag = "Model";
            model.AddComponent<Renderer>();
            // The GUI sits one unit size above the centre, e.g. 8 for a fighter.
            GameObject gui = Child(go.transform, "UnitGUI", new Vector3(0f, s[4], 0f));
            gui.AddComponent<UnitGUI>();
            GameObject bar = Child(gui.transform, "HealthBar", Vector3.zero);
            // The bar is hidden until the unit is hovered.
            bar.AddComponent<Image>().enabled = false;
            bar.AddComponent<HealthBar>();
            // Types with speed 0 (the cityship and the parts) get no NavMeshAgent.
            if (s[5] > 0f)
            {
                NavMeshAgent agent = go.AddComponent<NavMeshAgent>();
                agent.speed = s[5];
                agent.stoppingDistance = 1f;
            }
            if (type == UnitType.FIGHTER || type == UnitType.BATTLESHIP || type == UnitType.WEAPON)
            {
                // Only FIGHTER, BATTLESHIP and WEAPON get the Weapon child with a BombWeapon.
                Child(go.transform, "Weapon", Vector3.zero).AddComponent<BombWeapon>();
            }
            if (type == UnitType.DOCK)
            {
                UnitType[] creatable = { UnitType.WORKER, UnitType.FIGHTER, UnitType.BATTLESHIP };
                for (int i = 0; i < creatable.Length; i++)
                {
                    // Buttons sit 15 above the dock at local x -12, 0 and 12, named like
                    // "WORKERButton".
                    GameObject button = Child(go.transform, creatable[i] + "Button", new Vector3(-12f + 12f * i, 15f, 0f));
                    button.layer = 8;
                    AddBox(button, new Vector3(6f, 6f, 6f));
                    button.AddComponent<Renderer>();
                    Set(button.AddComponent<CreatablePart>(), "_type", creatable[i]);
                }
            }
            return go;
        }

        private static GameObject Child(Transform parent, string name, Vector3 localPosition)
        {
            GameObject go = new GameObject(name);
            // With worldPositionStays false, the next line's position is taken relative to the
            // parent.
            go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            return go;
        }

        private static BoxCollider AddBox(GameObject go, Vector3 size)
        {
            // The collider is returned so callers can set isTrigger or other settings on it.
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = size;
            return box;
        }

        /// <summary>
        /// Sets a serialized field, as Unity does when it loads a scene or prefab.
        /// </summary>
        private static void Set(object target, string field, object value)
        {
            // GetField does not return private fields declared on a base class, so the loop checks
            // each class in turn from the runtime type upward.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (info != null)
                {
                    // The value must be assignable to the field's type, or SetValue throws.
                    info.SetValue(target, value);
                    return;
                }
            }
            // Reached only when no class in the chain declares the field, so a misspelt name fails
            // while the scene is built.
            throw new MissingFieldException(target.GetType().Name, field);
        }
    }
}

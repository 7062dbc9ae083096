// The scene of a stage (Stage_1 .. Stage_10) as its Level_N, CreateObjects, GamePlay and Buttons_GamePlay look it up,
// and a player that plays it: it removes what the spawners make (breaking star and aid boxes with damage).
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

static class StageScene
{
    /// <summary>
    /// Play.Frame counts and removes the children of Enemys; Weapons carries the player,
    /// weapon-switch and save scripts.
    /// </summary>
    public static GameObject Enemys, Weapons;
    /// <summary>
    /// The last Build's spawners, cleared on each Build, used to match a carrier to the spawner it
    /// left from.
    /// </summary>
    static readonly List<CreateObjects> spawnerList = new List<CreateObjects>();

    /// <summary>Builds stage n with the spawners named ("Soilders_1" for Create_Soilders_1), each at Count 0 until the stage arms it.</summary>
    public static void Build(int n, string spawners)
    {
        Make("GameManager", typeof(GamePlay));
        var player = Make("Player");
        // The camera is a child of the player, and Weapons a child of the camera.
        var camera = Make("PlayerCamera", player, typeof(Camera), typeof(MouseLook_limit_XY));
        Weapons = Make("Weapons", camera, typeof(PlayerScript), typeof(SwitchWeapons), typeof(Save_Load_Game));
        foreach (var w in new[] { "MiniGun", "Cannon", "RPG", "AirAttack" }) Make(w, Weapons);
        Make("Camera_Plane", typeof(Camera)).camera.enabled = false;
        Make("Attack_Target", typeof(Renderer));
        Make("Music_Level", typeof(AudioSource));
        foreach (var t in new[] { "PlayerHealth", "PlayerArmor", "PlayerRound", "Cannon_RPG_Bullets" }) Make(t, typeof(GUIText));
        foreach (var g in ("ActiveProgress RPGScope PauseBlackScreen PauseBlackScreen_Died Score_window MouseCursor Cursor_Pointer " +
            "NewEnemy_Window Image_Window GamePlayMenu LastScreen Died_window Earned_Star1 Earned_Star2 Earned_Star3").Split(' ')) Gui(g);
        foreach (var b in "OK_btn Next_Level Upgrade_Level Repeat_Level Finished_Game Upgrade_Level_Died Repeat_Level_Died".Split(' '))
            Gui(b, null, typeof(Buttons_GamePlay));
        // The flag is set before Start runs, so the button becomes the music toggle.
        Gui("MusicOn_Off", null, typeof(MenuItemNew)).GetComponent<MenuItemNew>().ButtonsFunctions.Music = true;
        var rows = Make("Scores_Items");
        // Six score rows, each with a hidden value text; a row counts as shown only once both are
        // enabled.
        for (int i = 1; i <= 6; i++) { Gui("Row_" + i, rows); Make("Row_Value_" + i, rows, typeof(GUIText)).guiText.enabled = false; }
        Enemys = Make("Enemys");
        Places("CarSpawns", "CarPlace_"); Places("HolocopterSpawns", "Place_"); Places("BoatSpawns", "BoatPlace_");
        Make("BoatFinalPlace");

        var explosion = Scene.Prefab("Explosion");
        // Plain enemies are bare prefabs tagged "enemy".
        Transform Plain(string name) { var p = Scene.Prefab(name); p.tag = "enemy"; return p.transform; }
        Transform Carrier(string name, Type script, string spawner = "Soilders_Create")
        {
            var p = Scene.Prefab(name, script);
            Make(spawner, p, typeof(CreateObjects));
            // Reflection sets the carrier's Explosion and SmokeEffect fields, so both must exist
            // as public fields on the script.
            foreach (var f in new[] { "Explosion", "SmokeEffect" }) script.GetField(f).SetValue(p.GetComponent(script), explosion.transform);
            return p.transform;
        }
        Transform Box(string name, bool star)
        {
            var p = Scene.Prefab(name, typeof(Rigidbody), typeof(Aid_Star));
            var box = p.GetComponent<Aid_Star>();
            // A box is either a star box or an aid box, never both.
            box.Explosion = explosion.transform; box.StarBox = star; box.AidBox = !star;
            return p.transform;
        }
        // Keyed by the spawner name up to its last underscore; "Car_Soilders_2" gives
        // "Car_Soilders_".
        var kinds = new Dictionary<string, Action<CreateObjects>>
        {
            ["Soilders_"] = c => { c.CreateSoilder = true; c.Soilder = Plain("Soilder"); },
            ["Tanks_"] = c => { c.CreateTank = true; c.Tank = Plain("Tank"); },
            ["Car_Soilders_"] = c => { c.CreateSoildersCar = true; c.SoildersCar = Carrier("Car", typeof(Car)); },
            ["Helecopters_"] = c => { c.CreateHelecopter = true; c.Helecopter = Plain("Helecopter"); },
            ["Helecopter_Soilders_"] = c => { c.CreateSoilderHelecopter = true; c.SoilderHelecopter = Carrier("Plane", typeof(Helecopter_Soilders)); },
            ["Boat_"] = c => { c.CreateBoat = true; c.Boats = Carrier("Boat", typeof(Boat_Script), "Create_Tanks"); },
            ["Ship_"] = c => { c.CreateShip = true; c.Ships = Plain("Ship"); },
            ["Stars_"] = c => { c.Stars_Box = true; c.Star = Box("Star", true); },
            ["Aids_"] = c => { c.Aid_Box = true; c.Aid = Box("Aid", false); },
        };
        int x = 0;
        spawnerList.Clear();
        foreach (var s in spawners.Split(' '))
        {
            var c = Make("Create_" + s, typeof(CreateObjects)).GetComponent<CreateObjects>();
            // Spawners stand at x = 100, 200 and so on, 100 apart, so Count can find a carrier's
            // spawner within 1 unit.
            c.transform.position = new Vector3(x += 100, 10, 500);
            c.Count = 0;
            spawnerList.Add(c);
            // A name with no matching prefix throws KeyNotFoundException.
            kinds[s.Substring(0, s.LastIndexOf('_') + 1)](c);
        }
        // Adds the Level_n script for the stage, found by name in the game's assembly.
        Make("Level", typeof(GamePlay).Assembly.GetType("Level_" + n));
    }

    static GameObject Make(string name, params Type[] components) => Scene.Make(name, components);
    static GameObject Make(string name, GameObject parent, params Type[] components) => Scene.Make(name, parent, components);

    static GameObject Gui(string name, GameObject parent = null, params Type[] more)
    {
        var g = Scene.Make(name, parent, new[] { typeof(GUITexture), typeof(AudioSource) }.Concat(more).ToArray());
        g.guiTexture.enabled = false;
        return g;
    }

    static void Places(string holder, string place)
    {
        var h = Make(holder);
        // Four places, at x = 300, 600, 900 and 1200, with z = 1000.
        for (int i = 1; i <= 4; i++) Make(place + i, h).transform.position = new Vector3(i * 300, 0, 1000);
    }

    public static PlayerScript Player => Weapons.GetComponent<PlayerScript>();
    public static string Label => GameObject.Find("PlayerRound").guiText.text;
    public static bool Shown(string name) => GameObject.Find(name).guiTexture.enabled;

    /// <summary>A save to start from: a fresh one with this stage's best, the stars so far and the stages open.</summary>
    public static void Save(int stage, int best, int allStars, int opened)
    {
        var save = Weapons.GetComponent<Save_Load_Game>();
        // A fresh save loaded first gives every other value its starting state.
        save.NewSaveData();
        save.LoadData();
        PlayerScript.LevelStars[stage] = best; PlayerScript.AllStars = allStars; PlayerScript.OpendLevel_Number = opened;
        save.SaveData();
        // The statics are set to -1 after saving, so only a later load can bring back the saved
        // values.
        PlayerScript.AllStars = -1; PlayerScript.OpendLevel_Number = -1;
    }

    /// <summary>Presses and releases OK_btn and runs until play resumes.</summary>
    public static void PressOk()
    {
        Host.Frame();
        Scene.Click(GameObject.Find("OK_btn"));
        // Fails unless play resumes within 20 frames of the click.
        Assert.True(Scene.RunUntil(() => !GamePlay.StopGame, 20));
    }

    /// <summary>What the player saw: each round label with what was made while it showed.</summary>
    public class Play
    {
        /// <summary>
        /// Labels records the round label only when it changes, and RowTimes[i] is the time row i +
        /// 1 appeared.
        /// </summary>
        public readonly List<string> Labels = new List<string>();
        public readonly List<float> RowTimes = new List<float>();
        /// <summary>
        /// Label, then kind, then a pair: the number made, and the total load its carriers brought.
        /// </summary>
        readonly Dictionary<string, SortedDictionary<string, int[]>> made = new Dictionary<string, SortedDictionary<string, int[]>>();
        readonly HashSet<GameObject> seen = new HashSet<GameObject>();
        /// <summary>
        /// Tests can set Keep to spare objects from removal; by default none are spared.
        /// </summary>
        public Func<GameObject, bool> Keep = g => false;

        /// <summary>One frame, then the player looks at Enemys: a new object is counted, one seen before is removed.</summary>
        public void Frame()
        {
            Host.Frame();
            if (Labels.Count == 0 || Labels[Labels.Count - 1] != Label) Labels.Add(Label);
            // Only the next unrecorded row is checked, so rows are recorded in order and each one
            // once.
            var row = GameObject.Find("Row_" + (RowTimes.Count + 1));
            if (row && row.guiTexture.enabled && GameObject.Find("Row_Value_" + (RowTimes.Count + 1)).guiText.enabled) RowTimes.Add(Time.time);
            for (int i = 0; i < Enemys.transform.childCount; i++)
            {
                var g = Enemys.transform.GetChild(i).gameObject;
                // An object is counted on the first frame it is seen and removed on a later one.
                // Carriers and boxes take 100 damage so their own break-up runs; other objects are
                // destroyed.
                if (seen.Add(g)) Count(g);
                else if (Keep(g)) continue;
                else if (g.GetComponent<Car>() || g.GetComponent<Helecopter_Soilders>() || g.GetComponent<Boat_Script>() || g.GetComponent<Aid_Star>())
                    g.SendMessage("GetDamage", 100);
                else UnityEngine.Object.Destroy(g);
            }
        }

        public bool Until(Func<bool> condition, int max)
        {
            // Runs frames until the condition holds or max frames pass, then returns the
            // condition's value.
            for (int i = 0; i < max && !condition(); i++) Frame();
            return condition();
        }

        /// <summary>The score rows as shown.</summary>
        public string Rows => string.Join(" ", Enumerable.Range(1, RowTimes.Count).Select(i => GameObject.Find("Row_Value_" + i).guiText.text));

        void Count(GameObject g)
        {
            // Clones are named after their prefab plus "(Clone)", so removing that suffix gives
            // the kind.
            var kind = g.name.Replace("(Clone)", "");
            var carrier = (MonoBehaviour)g.GetComponent<Car>() ?? (MonoBehaviour)g.GetComponent<Helecopter_Soilders>() ?? g.GetComponent<Boat_Script>();
            int carried = 0;
            if (carrier != null)
            {
                // A carrier leaves from its spawner, which handed it its load and drop point.
                var from = spawnerList.Single(c => Vector3.Distance(c.transform.position, g.transform.position) < 1);
                carried = (int)carrier.GetType().GetField("SoilderCount").GetValue(carrier);
                // The carrier's load and spawn point must equal those of its spawner.
                Assert.Equal((from.SoilderCount, from.SpawnNum), (carried, (int)carrier.GetType().GetField("SpawnNum").GetValue(carrier)));
            }
            var label = Labels[Labels.Count - 1];
            if (!made.ContainsKey(label)) made[label] = new SortedDictionary<string, int[]>();
            if (!made[label].ContainsKey(kind)) made[label][kind] = new int[2];
            // For example, two cars carrying 4 each under "1/3" give Car [2, 8], which Waves shows
            // as "Car 2 (8)".
            made[label][kind][0]++; made[label][kind][1] += carried;
        }

        /// <summary>"1/3: Car 2 (8), Soilder 5, Star 1": each kind made while the label showed, with the soldiers or tanks its carriers bring.</summary>
        public string[] Waves => made.Select(r => r.Key + ": " + string.Join(", ", r.Value.Select(k => k.Key + " " + k.Value[0] + (k.Value[1] > 0 ? " (" + k.Value[1] + ")" : "")))).ToArray();
    }
}

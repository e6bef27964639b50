/*
 * Builds a random map and provides thin wrappers over the engine's trigger-effect calls. Each
 * TriggerEffect_ helper calls RandomMap.AddTriggerEffect with an effect name and then sets that
 * effect's parameters. None of the parameter setters names an effect, so the add call must come
 * first in each helper. Main reads the chosen map size and derives the map's side length and a
 * count multiplier from it. It then lays down terrain, players and two quest areas, followed by
 * cliffs, forests, mines, hunts, predators, dangerous creatures, straggler trees, berries and
 * nuggets. Each of these is spaced by distance constraints that are built once near the top of
 * Main.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Terrain sets keyed by name; GetTerrain fills it and reads the set it is given.
    /// </summary>
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();

    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();


    private Class playerGroupingClass = new Class("player Grouping");

    private string m_PopupTextResourceBonus = "{61954}";

    /// <summary>
    /// Starts at 1001, like m_CurrentCHTriggerIndex and _gtCurrentTrackingIndex; the three counters
    /// are kept separately.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001;

    private int m_CurrentCHTriggerIndex = 1001;

    private int m_TechStatusActive = 2;

    private int m_TechStatusObtainable = 1;

    /// <summary>
    /// Eight entries, the same count as the rows of each of the three 8x3 tables below.
    /// </summary>
    private int[] m_TechData_Start = new int[8]
    {
        74, 113, 780, 833, 1916, 1420, 1576, 2364
    };

    private int[,] m_TechData_Age = new int[8, 3]
    {
        { 0, 1, 2 },
        { 110, 111, 112 },
        { 773, 774, 775 },
        { 830, 831, 832 },
        { 1917, 1918, 1919 },
        { 1483, 1418, 1419 },
        { 1573, 1574, 1575 },
        { 2365, 2366, 2367 }
    };

    /// <summary>
    /// Has the same shape as m_TechData_Age and shares rows 1 and 4 with it; the other rows differ
    /// in at least one column.
    /// </summary>
    private int[,] m_TechData_ChampionAge = new int[8, 3]
    {
        { 0, 1498, 1179 },
        { 110, 111, 112 },
        { 1777, 1499, 1181 },
        { 1757, 1500, 1180 },
        { 1917, 1992, 1993 },
        { 1483, 1501, 1505 },
        { 1744, 1646, 1648 },
        { 2365, 2467, 2468 }
    };

    /// <summary>
    /// Holds -1 in every slot except four: all of row 1 and the first column of row 5.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[8, 3]
    {
        { -1, -1, -1 },
        {
            442,
            443,
            444
        },
        { -1, -1, -1 },
        { -1, -1, -1 },
        { -1, -1, -1 },
        {
            1484,
            -1,
            -1
        },
        { -1, -1, -1 },
        { -1, -1, -1 }
    };

    private int _gtCurrentTrackingIndex = 1001;

    private readonly int _gtLevelsPerTier = 5;

    private readonly int _gtMaxPlayerLevel = 40;

    /// <summary>
    /// The three five-entry arrays are read by the same index, so entry 3 gives 450 hit points,
    /// 0.55 melee and 0.55 ranged.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[5] {
        150f,
        180f,
        225f,
        450f,
        700f
    };

    private readonly float[] _gtNuggetMeleeDps = new float[5] {
        0.18f,
        0.18f,
        0.27f,
        0.55f,
        0.7f
    };

    private readonly float[] _gtNuggetRangedDps = new float[5] {
        0.15f,
        0.15f,
        0.27f,
        0.55f,
        0.7f
    };

    private readonly string _gtPlayerTier = "GT_PlayerTier";

    private readonly int _gtStartingPlayerLevel = 20;

    /// <summary>
    /// Passed to GetTerrain in Main to pick the terrain set the map is built from.
    /// </summary>
    private string m_DefaultTerrain = "Greek Inland";

    /// <summary>
    /// Only the initial fallback: Main replaces it with the "mapSize" variable when one is set, and
    /// any value other than Small or Large keeps the Standard numbers below.
    /// </summary>
    private string m_MapSize = "Standard";

    private string m_MapType = "grass";

    /// <summary>
    /// Tile budgets for Standard, Small and Large. Main turns the chosen one into a side length of
    /// 2*sqrt(tiles): 21000 gives 289 m, 12000 gives 219 m and 32000 gives 357 m.
    /// </summary>
    private int m_PlayerTiles = 21000;

    private int m_PlayerTilesS = 12000;

    private int m_PlayerTilesL = 32000;

    /// <summary>
    /// Scales most object counts in Main: 2 for Standard, 1 for Small, 4 for Large.
    /// </summary>
    private int m_MapSizeMultiplier = 2;

    private int m_MapSizeMultiplierS = 1;

    private int m_MapSizeMultiplierL = 4;

    public RMScript()
    {
    }

    /// <summary>
    /// Uses "Absolute" as the relativity, so delta is written through as the field's value.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
    {
        TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
    }

    /// <summary>
    /// The field enum is sent as its integer value, and the relativity is passed as a plain string.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
    {
        RandomMap.AddTriggerEffect("Modify ProtoUnit");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
        RandomMap.SetTriggerEffectParamInt("Field", (int)field, false);
        RandomMap.SetTriggerEffectParamFloat("Delta", delta, false);
        RandomMap.SetTriggerEffectParam("Relativity", strRelativity, false);
    }

    public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
    {
        RandomMap.AddTriggerEffect("Unforbid and Enable Unit");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
    }

    public void TriggerEffect_SetPlayerDefeated(int playerID)
    {
        RandomMap.AddTriggerEffect("Set Player Defeated");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
    {
        RandomMap.AddTriggerEffect("Player Destroy All Units");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
    {
        RandomMap.AddTriggerEffect("Player Destroy All Buildings");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    /// <summary>
    /// Position and Flash are passed as strings, so the caller formats the point and the boolean
    /// text.
    /// </summary>
    public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
    {
        RandomMap.AddTriggerEffect("Flare Minimap");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
        RandomMap.SetTriggerEffectParam("Position", strPos, false);
        RandomMap.SetTriggerEffectParam("Flash", strFlashBool, false);
    }

    public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
    {
        RandomMap.AddTriggerEffect("Flash UI");
        RandomMap.SetTriggerEffectParam("Name", strName, false);
        RandomMap.SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
        RandomMap.SetTriggerEffectParamFloat("ColorR", colorR, false);
        RandomMap.SetTriggerEffectParamFloat("ColorG", colorG, false);
        RandomMap.SetTriggerEffectParamFloat("ColorB", colorB, false);
    }

    /// <summary>
    /// Start and Stop are integers; eventID names the event that the timer hands to the engine.
    /// </summary>
    public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
    {
        RandomMap.AddTriggerEffect("Counter:Add Timer");
        RandomMap.SetTriggerEffectParam("Name", strName, false);
        RandomMap.SetTriggerEffectParamInt("Start", startTime, false);
        RandomMap.SetTriggerEffectParamInt("Stop", endTime, false);
        RandomMap.SetTriggerEffectParam("Msg", strMsg, false);
        RandomMap.SetTriggerEffectParamInt("Event", eventID, false);
    }

    public void TriggerEffect_SetLighting(string setName, float fadeTime)
    {
        RandomMap.AddTriggerEffect("Set Lighting");
        RandomMap.SetTriggerEffectParam("SetName", setName, false);
        RandomMap.SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
    }

    /// <summary>
    /// Army effects identify the army by its owning player and army ID through
    /// SetTriggerEffectParamArmy.
    /// </summary>
    public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
    {
        RandomMap.AddTriggerEffect("Army Build Building");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
        RandomMap.SetTriggerEffectParam("DstPoint", strPos, false);
    }

    public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
    {
        RandomMap.AddTriggerEffect("Army Flash");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
    }

    public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
    {
        RandomMap.AddTriggerEffect("Army Convert");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
    }

    /// <summary>
    /// AttackMove is a boolean passed as text; this overload sets no EventID.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
    {
        RandomMap.AddTriggerEffect("Army Move");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
        RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
    }

    /// <summary>
    /// Same as the four-argument overload, plus an EventID parameter set after the others.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
    {
        RandomMap.AddTriggerEffect("Army Move");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
        RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
        RandomMap.SetTriggerEffectParamInt("EventID", eventID, false);
    }

    /// <summary>
    /// Deploys with a heading of 0 by delegating to the seven-argument overload.
    /// </summary>
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
    {
        TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
    }

    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
    {
        RandomMap.AddTriggerEffect("Army Deploy");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
        RandomMap.SetTriggerEffectParam("Location", strPos, false);
        RandomMap.SetTriggerEffectParamInt("Count", count, false);
        RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
        RandomMap.SetTriggerEffectParam("Clear", strBoolClear, false);
    }

    public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
    {
        RandomMap.AddTriggerEffect("Army Set Stance");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("Stance", stanceStr, false);
    }

    public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
    {
        RandomMap.AddTriggerEffect("Diplomacy");
        RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
        RandomMap.SetTriggerEffectParam("Status", strStatus, false);
        RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
    }

    /// <summary>
    /// Differs from TriggerEffect_Diplomacy only in the effect name; the parameters are identical.
    /// </summary>
    public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
    {
        RandomMap.AddTriggerEffect("Diplomacy One Way");
        RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
        RandomMap.SetTriggerEffectParam("Status", strStatus, false);
        RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
    }

    public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
    {
        RandomMap.AddTriggerEffect("Grant Resources");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ResName", strResource, false);
        RandomMap.SetTriggerEffectParamInt("Amount", amount, false);
    }

    /// <summary>
    /// The revealer name given here is the key that TriggerEffect_RevealerSetActiveState uses to
    /// find this revealer again.
    /// </summary>
    public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
    {
        RandomMap.AddTriggerEffect("Revealer : Create");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
        RandomMap.SetTriggerEffectParam("RevealerLoc", strPos, false);
        RandomMap.SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
        RandomMap.SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
    }

    public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
    {
        RandomMap.AddTriggerEffect("Revealer : Set Active State");
        RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
        RandomMap.SetTriggerEffectParam("ActiveState", strBool, false);
    }

    public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
    {
        RandomMap.AddTriggerEffect("AI Func");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("FnName", strFuncName, false);
        RandomMap.SetTriggerEffectParamInt("Parameter", parameter, false);
    }

    /// <summary>
    /// Heading is an integer; TriggerEffect_UnitCreate sets no heading or count.
    /// </summary>
    public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
    {
        RandomMap.AddTriggerEffect("Unit Create Multi");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
        RandomMap.SetTriggerEffectParam("Location", strPos, false);
        RandomMap.SetTriggerEffectParamInt("Count", count, false);
        RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
    }

    public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
    {
        RandomMap.AddTriggerEffect("Unit Create");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
        RandomMap.SetTriggerEffectParam("Location", strPos, false);
    }

    public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
    {
        RandomMap.AddTriggerEffect("Set Tech Status");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParamInt("TechID", techID, false);
        RandomMap.SetTriggerEffectParamInt("Status", statusToSet, false);
    }

    /// <summary>
    /// The argument is written to the EventID parameter, the same parameter name that ArmyMove's
    /// five-argument overload sets.
    /// </summary>
    public void TriggerEffect_FireEvent(int triggerID)
    {
        RandomMap.AddTriggerEffect("Fire Event");
        RandomMap.SetTriggerEffectParamInt("EventID", triggerID, false);
    }

    public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
    {
        RandomMap.AddTriggerEffect("Render Fog/Black Map");
        RandomMap.SetTriggerEffectParam("Fog", boolShowFog, false);
        RandomMap.SetTriggerEffectParam("Black", boolShowBlackMap, false);
    }

    public void TriggerEffect_PlaySoundSet(string strSetName)
    {
        RandomMap.AddTriggerEffect("Play SoundSet");
        RandomMap.SetTriggerEffectParam("SetName", strSetName, false);
    }

    /// <summary>
    /// Targets a single unit by ID through SetTriggerEffectParamUnit rather than a player or army.
    /// </summary>
    public void TriggerEffect_AttachEffect(int unitID, string filename)
    {
        RandomMap.AddTriggerEffect("Attach Effect");
        RandomMap.SetTriggerEffectParamUnit("SrcObject", unitID, false);
        RandomMap.SetTriggerEffectParam("Filename", filename, false);
    }

    public override void Main()
    {
        // Runs before any map setup, ahead of the status text and size handling.
        UtilsGT_PreInit();

        // Each status update passes a growing fraction from 0.01 to 1 as generation advances.
        RandomMap.SetStatusText("", 0.01f);

        // The current field value is the fallback, so an unset variable leaves "Standard".
        m_MapSize = RandomMap.VariableGet("mapSize", m_MapSize);
        // The comparison ignores case, so "small" and "SMALL" both select the Small settings.
        if (string.Compare(m_MapSize,"Small",true)==0)
        {
            m_PlayerTiles = m_PlayerTilesS;
            m_MapSizeMultiplier = m_MapSizeMultiplierS;
        }
        else if (string.Compare(m_MapSize, "Large", true) == 0)
        {
            m_PlayerTiles = m_PlayerTilesL;
            m_MapSizeMultiplier = m_MapSizeMultiplierL;
        }
        // Divides by 1, so the whole tile budget goes to one player's share. Standard: 21000
        // tiles, sqrt about 144.9, doubled to 289.8, and truncated to 289 by the int cast.
        int tilesPerPlayer = m_PlayerTiles / 1;
        int size = (int)(2.0 * Math.Sqrt(tilesPerPlayer));
        Info("Map size=" + size + "m x " + size + "m");
        RandomMap.SetMapSize(size, size);
        // Loads the default terrain set before the land is initialized from baseMix and the map
        // type is set.
        GetTerrain(m_DefaultTerrain);
        RandomMap.InitializeAsLandWithMix(baseMix, 5f, 0f);
        RandomMap.SetMapType(m_MapType);
        RandomMap.SetStatusText("", 0.1f);

        Class player = new Class(nameof(player));
        Class cliff = new Class(nameof(cliff));
        Class forest = new Class(nameof(forest));
        Class questTargets = new Class(nameof(questTargets));
        // Distances are in meters. avoidAll keeps 5 m from any classed object and is added to
        // nearly every placement below.
        Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 5f);
        Constraint avoidForest = new ClassDistanceConstraint("avoid forest", forest, 5f);
        // Depends on the player class being filled by CreatePlayerAreas; berries use the 60 m
        // version to sit farther out.
        Constraint avoidPlayer = new ClassDistanceConstraint("keep away from the player", player, 35f);
        Constraint avoidPlayerFar = new ClassDistanceConstraint("keep away from the player far", player, 60f);
        // qts keeps 10 m from quest targets and is applied to every placement after the quest
        // areas; predators also get the 30 m qtsFar.
        Constraint qts = new ClassDistanceConstraint("quest target constraint", questTargets, 10f);
        Constraint qtsFar = new ClassDistanceConstraint("quest target constraint far", questTargets, 30f);
        Constraint waterConstraint = new TerrainDistanceConstraint("avoid water", "Land", false, 10f);
        Constraint forestVsResource = new TypeDistanceConstraint("forest", "resource", 4f);
        Constraint forestVsForest = new ClassDistanceConstraint("forest vs forest", forest, 30f);
        // Forests get a 30 m buffer on top of the 30 m class distance, and hunts get 10 m buffers
        // against gold, stone and trees.
        forestVsForest.SetBufferDistance(30f);
        Constraint goldVsGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75f);
        Constraint stoneVsStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75f);
        Constraint huntVsHunt = new TypeDistanceConstraint("deer vs deer", this.huntableType, 40f);
        Constraint huntVsGold = new TypeDistanceConstraint("deer vs gold", "gold", 5f);
        huntVsGold.SetBufferDistance(10f);
        Constraint huntVsStone = new TypeDistanceConstraint("deer vs stone", "stone", 5f);
        huntVsStone.SetBufferDistance(10f);
        Constraint huntVsTree = new TypeDistanceConstraint("deer vs tree", "tree", 6f);
        huntVsTree.SetBufferDistance(10f);
        Constraint predatorVsPredator = new TypeDistanceConstraint("predator vs predator", this.predatorType, 50f);
        Constraint predatorVsForest = new ClassDistanceConstraint("predator vs forest", forest, 10f);
        Constraint berryVsBerry = new TypeDistanceConstraint("berry vs berry", "BerryBush", 40f);
        Constraint cliffConstraint = new ClassDistanceConstraint("cliff vs cliff", cliff, 35f);
        Constraint dangerousVsDangerous = new TypeDistanceConstraint("dangerous vs dangerous", this.dangerousType, 60f);
        Constraint dangerousVsForest = new ClassDistanceConstraint("dangerous vs forest", forest, 10f);
        // Keeps cliffs inside the middle 80% of each axis, a margin of about 29 m per side on a
        // 289 m Standard map.
        BoxConstraint boxConstraint = new BoxConstraint("map edge constraint", 0.1f, 0.1f, 0.9f, 0.9f);
        RandomMap.SetStatusText("", 0.3f);
        // Players are spread on a circle at 0.38 of the map, within the 0.52 to 0.67 placement
        // section, before their areas are created at size 50.
        RandomMap.SetPlacementTeam(0);
        RandomMap.SetPlacementSection(0.52f, 0.67f);
        RandomMap.PlacePlayersCircular(0.38f, 0.38f, 0.0f);
        this.CreatePlayerAreas(player, 50, false);
        RandomMap.SetStatusText("", 0.4f);
        // Both quest areas are 400 tiles and fully coherent, built at fixed spots (0.8, 0.3) and
        // (0.4, 0.8) before any random content.
        Area questAreaA = new Area("Quest_Area_A");
        questAreaA.SetQuest(true);
        questAreaA.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
        questAreaA.SetLocation(0.8f, 0.3f);
        questAreaA.SetCoherence(1.0f);
        questAreaA.Build();
        Area questAreaB = new Area("Quest_Area_B");
        questAreaB.SetQuest(true);
        questAreaB.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
        questAreaB.SetLocation(0.4f, 0.8f);
        questAreaB.SetCoherence(1.0f);
        questAreaB.Build();
        // Quest targets are placed once both quest areas exist, and UtilsGT_Init runs only after
        // that.
        PlaceExternalObjects(questTargets, 0f);
        UtilsGT_Init();
        RandomMap.SetStatusText("", 0.5f);
        // Five cliff attempts of 0.075 of the map each, spaced 35 m apart, dipped to a height of
        // -8 with two to four blobs.
        int cliffCount = 5;
        for (int i = 0; i < cliffCount; i++)
        {
            Area cliffArea = new Area($"big cliff{i}");
            cliffArea.SetSize(0.075f, 0.075f);
            cliffArea.SetWarnFailure(false);
            cliffArea.SetCliffType(this.cliffType);
            cliffArea.AddToClass(cliff);
            cliffArea.AddConstraint(cliffConstraint);
            cliffArea.AddConstraint(qts);
            cliffArea.AddConstraint(avoidAll);
            cliffArea.AddConstraint(boxConstraint);
            cliffArea.SetCliffEdge(2, 0.4f, 0f, 1f, 0);
            cliffArea.SetCliffHeight(-8f, 1f, 1f, false);
            cliffArea.SetMinBlobs(2);
            cliffArea.SetMaxBlobs(4);
            cliffArea.SetMinBlobDistance(10f);
            cliffArea.SetMaxBlobDistance(20f);
            cliffArea.SetSmoothDistance(12);
            cliffArea.SetCoherence(0.5f);
            // m_FailCount counts consecutive failures and resets on any success; five failures in
            // a row end the loop. With only five cliffs, that happens only when every attempt
            // fails.
            if (!cliffArea.Build())
            {
                this.m_FailCount++;
                if (this.m_FailCount >= 5)
                {
                    break;
                }
            }
            else
            {
                this.m_FailCount = 0;
            }
        }
        // Built after the cliffs and applied to forests, hunts and dangerous creatures, so they
        // keep 10 m from cliff edges.
        Constraint avoidCliffEdge = new CliffEdgeDistanceConstraint("avoid Cliff Edge", null, 10f);
        RandomMap.SetStatusText("", 0.6f);
        // Standard gives 10 forests, Small 5 and Large 20. Each is 250 to 350 tiles, and at least
        // 30 m plus buffer lies between forests.
        int forestCount = 5 * this.m_MapSizeMultiplier;
        // Resets the counter that the cliff loop left behind, so only forest failures count toward
        // the five-in-a-row stop.
        this.m_FailCount = 0;
        for (int i = 0; i < forestCount; i++)
        {
            Area forestArea = new Area($"forest{i}");
            forestArea.SetWarnFailure(false);
            forestArea.SetSize(RandomMap.AreaTilesToFraction(250), RandomMap.AreaTilesToFraction(350));
            forestArea.SetForestType(forestType);
            forestArea.SetForestDensity(0.5f);
            forestArea.SetForestClumpiness(0.5f);
            forestArea.SetForestUnderbrush(0f);
            forestArea.SetMinBlobs(2);
            forestArea.SetMaxBlobs(4);
            forestArea.SetMinBlobDistance(3f);
            forestArea.SetMaxBlobDistance(20f);
            forestArea.SetCoherence(0.5f);
            forestArea.SetSmoothDistance(5);

            forestArea.AddToClass(forest);
            forestArea.AddConstraint(avoidAll);
            forestArea.AddConstraint(avoidCliffEdge);
            forestArea.AddConstraint(forestVsForest);
            forestArea.AddConstraint(forestVsResource);
            forestArea.AddConstraint(qts);
            if (!forestArea.Build())
            {
                // As in the cliff loop, five consecutive failed forests stop further attempts even
                // if forestCount is not reached.
                this.m_FailCount++;
                if (this.m_FailCount >= 5)
                {
                    break;
                }
            }
            else
            {
                this.m_FailCount = 0;
            }
        }
        RandomMap.SetStatusText("", 0.7f);
        // Five gold mines per multiplier step (10 on Standard), each searched from the map center
        // out to half the map width and kept 75 m from other gold.
        int goldCount = 5 * this.m_MapSizeMultiplier;
        ObjectDef goldDef = new ObjectDef("GoldMine");
        goldDef.AddItem("MineGold", 1, 0f);
        goldDef.SetMinDistance(0f);
        goldDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        goldDef.AddConstraint(avoidAll);
        goldDef.AddConstraint(qts);
        goldDef.AddConstraint(goldVsGold);
        goldDef.PlaceAtLoc(0, 0.5f, 0.5f, goldCount);
        // Stone follows the same rules as gold, with its own 75 m spacing among stone mines.
        int stoneCount = 5 * this.m_MapSizeMultiplier;
        ObjectDef stoneDef = new ObjectDef("StoneMine");
        stoneDef.AddItem("MineStone", 1, 0f);
        stoneDef.SetMinDistance(0f);
        stoneDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        stoneDef.AddConstraint(avoidAll);
        stoneDef.AddConstraint(qts);
        stoneDef.AddConstraint(stoneVsStone);
        stoneDef.PlaceAtLoc(0, 0.5f, 0.5f, stoneCount);
        RandomMap.SetStatusText("", 0.8f);
        // The herd size is drawn once, so every hunting area gets the same number of animals.
        int herdSize = RandomMap.RandInt(6, 8);
        // Starts at 1, so it places 6*multiplier-1 herds: 11 on Standard, 5 on Small and 23 on
        // Large. Each herd avoids players by 35 m and other huntables by 40 m.
        for (int i = 1; i < 6 * this.m_MapSizeMultiplier; i++)
        {
            GenericHuntingArea genericHuntingArea = new GenericHuntingArea(this.region, this.huntableType, herdSize);
            genericHuntingArea.MainArea.AddConstraint(avoidPlayer);
            genericHuntingArea.MainArea.AddConstraint(qts);
            genericHuntingArea.MainArea.AddConstraint(huntVsHunt);
            genericHuntingArea.MainArea.AddConstraint(huntVsGold);
            genericHuntingArea.MainArea.AddConstraint(huntVsStone);
            genericHuntingArea.MainArea.AddConstraint(huntVsTree);
            genericHuntingArea.MainArea.AddConstraint(avoidCliffEdge);
            genericHuntingArea.Place();
        }
        RandomMap.SetStatusText("", 0.83f);
        ObjectDef predatorDef = new ObjectDef("predator");
        // One random pack size, between 1 and suggestedPredatorNum, is shared by every predator
        // group.
        int predatorCount = RandomMap.RandInt(1, this.suggestedPredatorNum);
        predatorDef.AddItem(this.predatorType, predatorCount, 4f);
        predatorDef.SetMinDistance(0f);
        predatorDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        predatorDef.AddConstraint(avoidAll);
        predatorDef.AddConstraint(predatorVsPredator);
        predatorDef.AddConstraint(predatorVsForest);
        predatorDef.AddConstraint(qts);
        predatorDef.AddConstraint(qtsFar);
        // Asks for 2*multiplier groups (4 on Standard), each 50 m from other predators and 10 m
        // from forest.
        predatorDef.PlaceAtLoc(0, 0.5f, 0.5f, 2 * this.m_MapSizeMultiplier);
        RandomMap.SetStatusText("", 0.83f);
        ObjectDef dangerousDef = new ObjectDef("dangerous");
        dangerousDef.AddItem(this.dangerousType, this.suggestedDangerousTypeNum, 4f);
        dangerousDef.SetMinDistance(0f);
        dangerousDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        dangerousDef.AddConstraint(avoidAll);
        dangerousDef.AddConstraint(dangerousVsDangerous);
        dangerousDef.AddConstraint(avoidCliffEdge);
        dangerousDef.AddConstraint(dangerousVsForest);
        dangerousDef.AddConstraint(qts);
        // Starts at 1, so it makes 3*multiplier-1 single placements: 5 on Standard, 2 on Small and
        // 11 on Large, each 60 m from others of its type.
        for (int i = 1; i < 3 * this.m_MapSizeMultiplier; i++)
        {
            dangerousDef.PlaceAtLoc(0, 0.5f, 0.5f, 1);
        }
        RandomMap.SetStatusText("", 0.86f);
        ObjectDef stragglerTreeDef = new ObjectDef("straggler tree");
        // Each straggler group is three trees within 4 m plus two grass-blade objects within 2 m,
        // placed 20*multiplier times (40 on Standard).
        stragglerTreeDef.AddItem(this.stragglerTreeType, 3, 4f);
        stragglerTreeDef.AddItem(this.grassBladesType, 2, 2f);
        stragglerTreeDef.SetMinDistance(0f);
        stragglerTreeDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        stragglerTreeDef.AddConstraint(avoidAll);
        stragglerTreeDef.AddConstraint(qts);
        stragglerTreeDef.PlaceAtLoc(0, 0.5f, 0.5f, 20 * this.m_MapSizeMultiplier);

        RandomMap.SetStatusText("", 0.89f);
        // Each berry group is four bushes within 3 m, placed 3*multiplier times, at least 60 m
        // from players and 40 m from other bushes.
        ObjectDef berryDef = new ObjectDef("BerryBush");
        int berryCount = 3 * this.m_MapSizeMultiplier;
        berryDef.AddItem("BerryBush", 4, 3f);
        berryDef.SetMinDistance(0f);
        berryDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        berryDef.AddConstraint(avoidAll);
        berryDef.AddConstraint(berryVsBerry);
        berryDef.AddConstraint(avoidPlayerFar);
        berryDef.AddConstraint(qts);
        berryDef.PlaceAtLoc(0, 0.5f, 0.5f, berryCount);
        RandomMap.SetStatusText("", 0.98f);
        // Nuggets come last so they are placed around everything already on the map, using the
        // size name and the player, quest-target and cliff classes.
        GenerateNuggets(this.m_MapSize, player, questTargets, cliff, false);
        RandomMap.SetStatusText("", 1f);
    }
}

using System;

public partial class RMScript
{
    /// <summary>
    /// The fields a "Modify ProtoUnit" effect can edit, sent by their integer value.
    /// </summary>
    public enum ModifyProtoUnitFields
    {
        Hitpoints,
        MeleeDps,
        RangedDps
    }

    // Set by GetTerrain from the terrain set and its region's animals.
    private string baseMix;

    private string forestType;

    private string cliffType;

    private string stragglerTreeType;

    private string grassBladesType;

    private TerrainPickerRegionType region;

    private string huntableType;

    private string predatorType;

    private string dangerousType;

    private int suggestedPredatorNum;

    private int suggestedDangerousTypeNum;

    /// <summary>
    /// Failed builds in a row, for the cliff and forest passes in Main.
    /// </summary>
    private int m_FailCount;

    private readonly string _gtNuggetType = "Nugget";

    /// <summary>
    /// The player's tier slot, 0 to 4, in the three _gtNugget tables; set by UtilsGT_PreInit.
    /// </summary>
    private int _gtNuggetSlot;

    /// <summary>
    /// Fills terrainList and animalList with the Greek Inland set when they are empty, then takes
    /// the named set and its region's animals into the fields above.
    /// </summary>
    private void GetTerrain(string name)
    {
        if (terrainList.Count == 0)
        {
            terrainList.Add("Greek Inland", new TerrainData("GreekGrass", "GreekForest", "GreekCliff", "TreeOak", "GrassBlades", TerrainPickerRegionType.Greek));
        }
        if (animalList.Count == 0)
        {
            animalList.Add(TerrainPickerRegionType.Greek, new AnimalCollective("Deer", "Wolf", "Bear", 3, 1));
        }
        TerrainData terrain = terrainList[name];
        baseMix = terrain.baseMix;
        forestType = terrain.forestType;
        cliffType = terrain.cliffType;
        stragglerTreeType = terrain.stragglerTreeType;
        grassBladesType = terrain.grassBladesType;
        region = terrain.region;
        AnimalCollective animals = animalList[region];
        huntableType = animals.huntableType;
        predatorType = animals.predatorType;
        dangerousType = animals.dangerousType;
        suggestedPredatorNum = animals.suggestedPredatorNum;
        suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
    }

    /// <summary>
    /// Builds one area of the given size for each player, at that player's location, in playerClass.
    /// </summary>
    private void CreatePlayerAreas(Class playerClass, int tiles, bool warnFailure)
    {
        int playerCount = RandomMap.GetNumberPlayers();
        for (int i = 1; i <= playerCount; i++)
        {
            Area playerArea = new Area("player" + i);
            playerArea.SetSize(RandomMap.AreaTilesToFraction(tiles), RandomMap.AreaTilesToFraction(tiles));
            playerArea.SetLocPlayer(i);
            playerArea.SetWarnFailure(warnFailure);
            playerArea.AddToClass(playerClass);
            playerArea.Build();
        }
    }

    /// <summary>
    /// The quest's own objects go into the quest areas and join questClass.
    /// </summary>
    private new void PlaceExternalObjects(Class questClass, float minDistance)
    {
        RandomMap.PlaceExternalObjects(questClass, minDistance);
    }

    private void Info(string msg)
    {
        RandomMap.Echo(msg);
    }

    /// <summary>
    /// Reads the player's tier (unset is the first tier) and picks its slot in the _gtNugget tables:
    /// the tier's top level, held between the starting and the maximum level, in steps of a tier.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int tier = int.Parse(RandomMap.VariableGet(_gtPlayerTier, "1"));
        int level = Math.Clamp(tier * _gtLevelsPerTier, _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        _gtNuggetSlot = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
    }

    /// <summary>
    /// Gives the nugget unit the hitpoints and damage of the player's tier slot.
    /// </summary>
    private void UtilsGT_Init()
    {
        TriggerEffect_ModifyProtounit(0, _gtNuggetType, ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[_gtNuggetSlot]);
        TriggerEffect_ModifyProtounit(0, _gtNuggetType, ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[_gtNuggetSlot]);
        TriggerEffect_ModifyProtounit(0, _gtNuggetType, ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[_gtNuggetSlot]);
    }

    /// <summary>
    /// Scatters treasure nuggets: 2 on Small, 8 on Large, 4 on any other size, away from the
    /// players, the quest targets, the cliffs and each other.
    /// </summary>
    private void GenerateNuggets(string mapSize, Class playerClass, Class questClass, Class cliffClass, bool warnFailure)
    {
        int nuggetCount = 4;
        if (string.Compare(mapSize, "Small", true) == 0)
        {
            nuggetCount = 2;
        }
        else if (string.Compare(mapSize, "Large", true) == 0)
        {
            nuggetCount = 8;
        }
        ObjectDef nuggetDef = new ObjectDef("nugget");
        nuggetDef.AddItem(_gtNuggetType, 1, 0f);
        nuggetDef.SetWarnFailure(warnFailure);
        nuggetDef.SetMinDistance(0f);
        nuggetDef.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        nuggetDef.AddConstraint(new ClassDistanceConstraint("nugget vs player", playerClass, 35f));
        nuggetDef.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questClass, 10f));
        nuggetDef.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", cliffClass, 10f));
        nuggetDef.AddConstraint(new TypeDistanceConstraint("nugget vs nugget", _gtNuggetType, 40f));
        nuggetDef.PlaceAtLoc(0, 0.5f, 0.5f, nuggetCount);
    }
}

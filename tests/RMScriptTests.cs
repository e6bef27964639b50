using System.Linq;
using Xunit;

// The engine stand-in's log and settings are static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RMScriptTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this is the per-test reset. Without it, log
    /// lines and settings from earlier tests would add to the counts.
    /// </summary>
    public RMScriptTests()
    {
        RandomMap.Log.Clear();
        RandomMap.Settings.Clear();
        Area.FailBuilds = false;
    }

    /// <summary>
    /// Runs Main as the example host does: each name=value pair becomes a setting.
    /// </summary>
    private static RMScript Run(params string[] settings)
    {
        foreach (string setting in settings)
        {
            // Splitting into at most two parts keeps any later '=' inside the value.
            string[] pair = setting.Split('=', 2);
            RandomMap.Settings[pair[0]] = pair[1];
        }
        RMScript script = new RMScript();
        script.Main();
        return script;
    }

    /// <summary>
    /// An empty suffix matches every line, so by default only the prefix decides.
    /// </summary>
    private static int Count(string prefix, string suffix = "")
    {
        return RandomMap.Log.Count(line => line.StartsWith(prefix) && line.EndsWith(suffix));
    }

    /// <summary>
    /// GenerateNuggets compares the size without regard to case. So "large" gives 8 nuggets, and
    /// "Huge", being neither Small nor Large, falls to the default of 4.
    /// </summary>
    [Theory]
    [InlineData("large", 357, 20, 23, 8)]
    [InlineData("Small", 219, 5, 5, 2)]
    [InlineData("Huge", 289, 10, 11, 4)]
    public void MapSizeScalesTheMapAndItsContents(string mapSize, int side, int forests, int herds, int nuggets)
    {
        RMScript script = Run("mapSize=" + mapSize);

        Assert.Contains($"RandomMap.SetMapSize({side}, {side})", RandomMap.Log);
        Assert.Equal(forests, Count("new Area(forest"));
        Assert.Equal(herds, Count("ObjectDef(herd).PlaceInArea("));
        Assert.Contains($"ObjectDef(nugget).PlaceAtLoc(0, 0.5, 0.5, {nuggets})", RandomMap.Log);
        TerrainData terrain = script.terrainList["Greek Inland"];
        Assert.Equal(forests, Count("Area(forest", $".SetForestType({terrain.forestType})"));
        Assert.Equal(5, Count("Area(big cliff", $".SetCliffType({terrain.cliffType})"));
        Assert.Contains($"ObjectDef(straggler tree).AddItem({terrain.stragglerTreeType}, 3, 4)", RandomMap.Log);
    }

    [Fact]
    public void EachPlayerGetsAnAreaInThePlayerClass()
    {
        Run("players=2");

        Assert.Equal(new[] { "Area(player1).SetLocPlayer(1)", "Area(player2).SetLocPlayer(2)" }, RandomMap.Log.Where(line => line.Contains(".SetLocPlayer(")));
        Assert.Contains("Area(player1).AddToClass(player)", RandomMap.Log);
        Assert.Contains("Area(player2).AddToClass(player)", RandomMap.Log);
    }

    [Theory]
    [InlineData("1", "150", "0.18", "0.15")]
    [InlineData("6", "225", "0.27", "0.27")]
    [InlineData("12", "700", "0.7", "0.7")]
    public void NuggetsGetTheHitpointsAndDamageOfTheTier(string tier, string hitpoints, string meleeDps, string rangedDps)
    {
        Run("GT_PlayerTier=" + tier);

        // Deltas are printed with the invariant culture, so a tier's values appear as "0.18"
        // whatever the machine's locale.
        string[] deltas = RandomMap.Log.Where(line => line.StartsWith("RandomMap.SetTriggerEffectParamFloat(Delta")).ToArray();
        Assert.Equal(new[] { hitpoints, meleeDps, rangedDps }.Select(d => $"RandomMap.SetTriggerEffectParamFloat(Delta, {d}, False)"), deltas);
        // The Field numbers 0, 1 and 2 are the integer values of Hitpoints, MeleeDps and
        // RangedDps, which UtilsGT_Init sends in that order.
        Assert.Equal(new[] { 0, 1, 2 }.Select(f => $"RandomMap.SetTriggerEffectParamInt(Field, {f}, False)"), RandomMap.Log.Where(line => line.Contains("(Field,")));
        Assert.Equal(3, Count("RandomMap.SetTriggerEffectParam(ProtoUnit, Nugget"));
    }

    [Fact]
    public void CliffAndForestPassesStopAfterFiveFailedBuilds()
    {
        // With every Build failing, GenericHuntingArea.Place never reaches its herd ObjectDef, so
        // no herd line may appear. The cliff and forest passes must give up after five failures in
        // a row.
        Area.FailBuilds = true;
        Run();

        Assert.Equal(5, Count("Area(big cliff", ".Build() = False"));
        Assert.Equal(5, Count("Area(forest", ".Build() = False"));
        Assert.Equal(0, Count("ObjectDef(herd)"));
    }

    [Fact]
    public void TriggerEffectHelpersFillTheirEffects()
    {
        // Main is not run here, so the freshly cleared log holds only these helper calls. That
        // lets the first assertion compare the whole log.
        RMScript script = new RMScript();

        script.TriggerEffect_PlayerDestroyAllUnits(3);
        Assert.Equal(new[] { "RandomMap.AddTriggerEffect(Player Destroy All Units)", "RandomMap.SetTriggerEffectParamInt(Player, 3, False)" }, RandomMap.Log);
        script.TriggerEffect_ModifyProtounit(1, "Nugget", RMScript.ModifyProtoUnitFields.Hitpoints, 10f);
        Assert.Equal("RandomMap.SetTriggerEffectParam(Relativity, Absolute, False)", RandomMap.Log.Last());
        script.TriggerEffect_ArmyDeploy(1, 2, "Deer", "10,0,10", 4, "true");
        Assert.Contains("RandomMap.SetTriggerEffectParamInt(Heading, 0, False)", RandomMap.Log);
    }
}

// Stand-in for the game engine's random map API. It builds no map: each call writes one readable
// line to Log, and only what a caller reads back is computed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public abstract class RandomMap
{
    /// <summary>
    /// One line for each call the script made, in order.
    /// </summary>
    public static readonly List<string> Log = new List<string>();

    /// <summary>
    /// The host's settings, read by VariableGet and GetNumberPlayers.
    /// </summary>
    public static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

    private static readonly Random m_Random = new Random();

    private static float m_Width;

    private static float m_Height;

    public abstract void Main();

    /// <summary>
    /// Writes "call(arg, ...)" to the log, with " = result" where the call returns one.
    /// </summary>
    internal static void Write(string call, object[] args, object result = null)
    {
        string line = call + "(" + string.Join(", ", args.Select(Format)) + ")";
        Log.Add(result == null ? line : line + " = " + Format(result));
    }

    private static string Format(object value)
    {
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public static string VariableGet(string name, string defaultValue)
    {
        string value = Settings.TryGetValue(name, out string setting) ? setting : defaultValue;
        Write("RandomMap.VariableGet", [name, defaultValue], value);
        return value;
    }

    public static int GetNumberPlayers()
    {
        int players = Settings.TryGetValue("players", out string setting) ? int.Parse(setting) : 1;
        Write("RandomMap.GetNumberPlayers", [], players);
        return players;
    }

    public static void Echo(string message)
    {
        Write("RandomMap.Echo", [message]);
    }

    public static void SetStatusText(string text, float progress)
    {
        Write("RandomMap.SetStatusText", [text, progress]);
    }

    public static void SetMapSize(float width, float height)
    {
        m_Width = width;
        m_Height = height;
        Write("RandomMap.SetMapSize", [width, height]);
    }

    public static void InitializeAsLandWithMix(string mix, float height, float heightVariation)
    {
        Write("RandomMap.InitializeAsLandWithMix", [mix, height, heightVariation]);
    }

    public static void SetMapType(string mapType)
    {
        Write("RandomMap.SetMapType", [mapType]);
    }

    public static void SetPlacementTeam(int team)
    {
        Write("RandomMap.SetPlacementTeam", [team]);
    }

    public static void SetPlacementSection(float from, float to)
    {
        Write("RandomMap.SetPlacementSection", [from, to]);
    }

    public static void PlacePlayersCircular(float radiusX, float radiusZ, float angle)
    {
        Write("RandomMap.PlacePlayersCircular", [radiusX, radiusZ, angle]);
    }

    /// <summary>
    /// The quest's own objects go into the areas marked SetQuest, and join the class given.
    /// </summary>
    public static void PlaceExternalObjects(Class questClass, float minDistance)
    {
        Write("RandomMap.PlaceExternalObjects", [questClass, minDistance]);
    }

    /// <summary>
    /// A tile is 2 m by 2 m, so the map set by SetMapSize holds width * height / 4 tiles.
    /// </summary>
    public static float AreaTilesToFraction(int tiles)
    {
        float fraction = tiles * 4f / (m_Width * m_Height);
        Write("RandomMap.AreaTilesToFraction", [tiles], fraction);
        return fraction;
    }

    public static float XFractionToMeters(float fraction)
    {
        float meters = fraction * m_Width;
        Write("RandomMap.XFractionToMeters", [fraction], meters);
        return meters;
    }

    /// <summary>
    /// A random whole number from min to max, both included.
    /// </summary>
    public static int RandInt(int min, int max)
    {
        int value = m_Random.Next(min, max + 1);
        Write("RandomMap.RandInt", [min, max], value);
        return value;
    }

    public static void AddTriggerEffect(string effect)
    {
        Write("RandomMap.AddTriggerEffect", [effect]);
    }

    public static void SetTriggerEffectParam(string name, string value, bool modify)
    {
        Write("RandomMap.SetTriggerEffectParam", [name, value, modify]);
    }

    public static void SetTriggerEffectParamInt(string name, int value, bool modify)
    {
        Write("RandomMap.SetTriggerEffectParamInt", [name, value, modify]);
    }

    public static void SetTriggerEffectParamFloat(string name, float value, bool modify)
    {
        Write("RandomMap.SetTriggerEffectParamFloat", [name, value, modify]);
    }

    public static void SetTriggerEffectParamArmy(string name, int playerID, int armyID, bool modify)
    {
        Write("RandomMap.SetTriggerEffectParamArmy", [name, playerID, armyID, modify]);
    }

    public static void SetTriggerEffectParamUnit(string name, int unitID, bool modify)
    {
        Write("RandomMap.SetTriggerEffectParamUnit", [name, unitID, modify]);
    }
}

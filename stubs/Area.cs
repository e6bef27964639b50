// Stand-in for the game engine's map area: it builds nothing on a map and writes one line to the
// log for each call.

public class Area
{
    /// <summary>
    /// Set only by a test: then every Build fails.
    /// </summary>
    public static bool FailBuilds;

    /// <summary>
    /// Unlike the engine's Build, which reports whether the area could be placed under its
    /// constraints, this Build places nothing. Its result comes only from FailBuilds, and that
    /// result is written to the log as "= True" or "= False".
    /// </summary>
    private readonly string m_Name;

    public Area(string name)
    {
        m_Name = name;
        RandomMap.Write("new Area", [name]);
    }

    private void Call(string member, params object[] args)
    {
        RandomMap.Write("Area(" + m_Name + ")." + member, args);
    }

    public bool Build()
    {
        RandomMap.Write("Area(" + m_Name + ").Build", [], !FailBuilds);
        return !FailBuilds;
    }

    public void SetQuest(bool quest)
    {
        Call(nameof(SetQuest), quest);
    }

    public void SetSize(float minFraction, float maxFraction)
    {
        Call(nameof(SetSize), minFraction, maxFraction);
    }

    public void SetLocation(float x, float z)
    {
        Call(nameof(SetLocation), x, z);
    }

    public void SetLocPlayer(int playerID)
    {
        Call(nameof(SetLocPlayer), playerID);
    }

    public void SetCoherence(float coherence)
    {
        Call(nameof(SetCoherence), coherence);
    }

    public void SetWarnFailure(bool warn)
    {
        Call(nameof(SetWarnFailure), warn);
    }

    public void AddToClass(Class areaClass)
    {
        Call(nameof(AddToClass), areaClass);
    }

    public void AddConstraint(Constraint constraint)
    {
        Call(nameof(AddConstraint), constraint);
    }

    public void SetCliffType(string cliffType)
    {
        Call(nameof(SetCliffType), cliffType);
    }

    public void SetCliffEdge(int edges, float edgeSize, float edgeVariance, float edgeHeight, int mode)
    {
        Call(nameof(SetCliffEdge), edges, edgeSize, edgeVariance, edgeHeight, mode);
    }

    public void SetCliffHeight(float height, float variance, float ramp, bool inside)
    {
        Call(nameof(SetCliffHeight), height, variance, ramp, inside);
    }

    public void SetMinBlobs(int blobs)
    {
        Call(nameof(SetMinBlobs), blobs);
    }

    public void SetMaxBlobs(int blobs)
    {
        Call(nameof(SetMaxBlobs), blobs);
    }

    public void SetMinBlobDistance(float distance)
    {
        Call(nameof(SetMinBlobDistance), distance);
    }

    public void SetMaxBlobDistance(float distance)
    {
        Call(nameof(SetMaxBlobDistance), distance);
    }

    public void SetSmoothDistance(int distance)
    {
        Call(nameof(SetSmoothDistance), distance);
    }

    public void SetForestType(string forestType)
    {
        Call(nameof(SetForestType), forestType);
    }

    public void SetForestDensity(float density)
    {
        Call(nameof(SetForestDensity), density);
    }

    public void SetForestClumpiness(float clumpiness)
    {
        Call(nameof(SetForestClumpiness), clumpiness);
    }

    public void SetForestUnderbrush(float underbrush)
    {
        Call(nameof(SetForestUnderbrush), underbrush);
    }

    public override string ToString()
    {
        return m_Name;
    }
}

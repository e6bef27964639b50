// Stand-in for the game engine's classes and placement constraints: each keeps its name for the
// log and writes one line for each call.

public class Class
{
    /// <summary>
    /// Every class on the map.
    /// </summary>
    public static readonly Class All = new Class("all");

    private readonly string m_Name;

    public Class(string name)
    {
        m_Name = name;
    }

    public override string ToString()
    {
        return m_Name;
    }
}

public class Constraint
{
    private readonly string m_Name;

    protected Constraint(string kind, string name, object[] args)
    {
        m_Name = name;
        RandomMap.Write("new " + kind, [name, .. args]);
    }

    public void SetBufferDistance(float distance)
    {
        RandomMap.Write("Constraint(" + m_Name + ").SetBufferDistance", [distance]);
    }

    public override string ToString()
    {
        return m_Name;
    }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class avoid, float distance)
        : base(nameof(ClassDistanceConstraint), name, [avoid, distance])
    {
    }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string unitType, float distance)
        : base(nameof(TypeDistanceConstraint), name, [unitType, distance])
    {
    }
}

public class TerrainDistanceConstraint : Constraint
{
    public TerrainDistanceConstraint(string name, string terrainType, bool passable, float distance)
        : base(nameof(TerrainDistanceConstraint), name, [terrainType, passable, distance])
    {
    }
}

public class BoxConstraint : Constraint
{
    public BoxConstraint(string name, float minX, float minZ, float maxX, float maxZ)
        : base(nameof(BoxConstraint), name, [minX, minZ, maxX, maxZ])
    {
    }
}

public class CliffEdgeDistanceConstraint : Constraint
{
    /// <summary>
    /// A null cliff means any cliff's edge.
    /// </summary>
    public CliffEdgeDistanceConstraint(string name, Area cliff, float distance)
        : base(nameof(CliffEdgeDistanceConstraint), name, [cliff, distance])
    {
    }
}

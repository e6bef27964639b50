// Stand-in for the game engine's object definition: it places nothing on a map and writes one
// line to the log for each call.

public class ObjectDef
{
    private readonly string m_Name;

    public ObjectDef(string name)
    {
        m_Name = name;
        RandomMap.Write("new ObjectDef", [name]);
    }

    private void Call(string member, params object[] args)
    {
        RandomMap.Write("ObjectDef(" + m_Name + ")." + member, args);
    }

    public void AddItem(string unitType, int count, float clusterDistance)
    {
        Call(nameof(AddItem), unitType, count, clusterDistance);
    }

    public void SetMinDistance(float distance)
    {
        Call(nameof(SetMinDistance), distance);
    }

    public void SetMaxDistance(float distance)
    {
        Call(nameof(SetMaxDistance), distance);
    }

    public void SetWarnFailure(bool warn)
    {
        Call(nameof(SetWarnFailure), warn);
    }

    public void AddConstraint(Constraint constraint)
    {
        Call(nameof(AddConstraint), constraint);
    }

    public void PlaceAtLoc(int playerID, float x, float z, int count)
    {
        Call(nameof(PlaceAtLoc), playerID, x, z, count);
    }

    public void PlaceInArea(int playerID, Area area, int count)
    {
        Call(nameof(PlaceInArea), playerID, area, count);
    }
}

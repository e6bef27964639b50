/// <summary>
/// One herd of huntables: callers constrain MainArea, then Place builds it and puts the herd in it.
/// </summary>
public class GenericHuntingArea
{
    /// <summary>
    /// Room for the herd: this many tiles for each animal.
    /// </summary>
    private readonly int m_TilesPerAnimal = 10;

    private readonly string m_HuntableType;

    private readonly int m_HerdSize;

    public Area MainArea;

    public GenericHuntingArea(TerrainPickerRegionType region, string huntableType, int herdSize)
    {
        m_HuntableType = huntableType;
        m_HerdSize = herdSize;
        MainArea = new Area(region + " hunting area");
        MainArea.SetSize(RandomMap.AreaTilesToFraction(herdSize * m_TilesPerAnimal), RandomMap.AreaTilesToFraction(herdSize * m_TilesPerAnimal));
    }

    /// <summary>
    /// Builds MainArea and, when it built, places one herd of the huntable type in it.
    /// </summary>
    public void Place()
    {
        if (MainArea.Build())
        {
            ObjectDef herdDef = new ObjectDef("herd");
            herdDef.AddItem(m_HuntableType, m_HerdSize, 4f);
            herdDef.PlaceInArea(0, MainArea, 1);
        }
    }
}

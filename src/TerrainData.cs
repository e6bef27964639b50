/// <summary>
/// The regions whose animals RMScript.animalList holds.
/// </summary>
public enum TerrainPickerRegionType
{
    Greek
}

/// <summary>
/// One terrain set of RMScript.terrainList: its land mix, forest, cliff and scatter types, and the
/// region whose animals live on it.
/// </summary>
public class TerrainData
{
    public string baseMix;

    public string forestType;

    public string cliffType;

    public string stragglerTreeType;

    public string grassBladesType;

    public TerrainPickerRegionType region;

    public TerrainData(string baseMix, string forestType, string cliffType, string stragglerTreeType, string grassBladesType, TerrainPickerRegionType region)
    {
        this.baseMix = baseMix;
        this.forestType = forestType;
        this.cliffType = cliffType;
        this.stragglerTreeType = stragglerTreeType;
        this.grassBladesType = grassBladesType;
        this.region = region;
    }
}

/// <summary>
/// A region's animals for RMScript.animalList, with how many predators and dangerous units make a
/// group.
/// </summary>
public class AnimalCollective
{
    public string huntableType;

    public string predatorType;

    public string dangerousType;

    public int suggestedPredatorNum;

    public int suggestedDangerousTypeNum;

    public AnimalCollective(string huntableType, string predatorType, string dangerousType, int suggestedPredatorNum, int suggestedDangerousTypeNum)
    {
        this.huntableType = huntableType;
        this.predatorType = predatorType;
        this.dangerousType = dangerousType;
        this.suggestedPredatorNum = suggestedPredatorNum;
        this.suggestedDangerousTypeNum = suggestedDangerousTypeNum;
    }
}

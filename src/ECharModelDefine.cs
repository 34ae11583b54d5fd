// Skeletons of the composed player models (ECharModel).
public class SkeletonType
{
    public const string MaleWarrior = "male_warrior";
    public const string MaleMaster = "male_master";
    public const string FemaleWarrior = "female_warrior";
    public const string FemaleMaster = "female_master";
}

// One part of a composed model: which part, and the file it is built from.
public class ElementConfig
{
    public CHAR_PART m_Type;
    public string m_Name;

    public ElementConfig(CHAR_PART type, string name)
    {
        m_Type = type;
        m_Name = name;
    }
}

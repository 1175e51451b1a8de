/// <summary>
/// One row of skill.Basic. Columns: 0 Id, 1 Name, 2 Des, 3 Level, 4 UseType (bit flags of how
/// the skill is used), 5 SubType (what a passive skill raises), 6 to 20 the skill's parameters,
/// of which the client reads the first (Param1).
/// </summary>
public class SkillData
{
    public SkillData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        Des = itemInfoList[2];
        Level = int.Parse(itemInfoList[3]);
        UseType = int.Parse(itemInfoList[4]);
        SubType = int.Parse(itemInfoList[5]);
        Param1 = float.Parse(itemInfoList[6], System.Globalization.CultureInfo.InvariantCulture);
    }

    public int Id { get; private set; }

    public string Name { get; private set; }

    public string Des { get; private set; }

    public int Level { get; private set; }

    public int UseType { get; private set; }

    public int SubType { get; private set; }

    public float Param1 { get; private set; }

    /// <summary>
    /// Takes the server's battle values for this skill; name and text stay as the table has them.
    /// </summary>
    public void Set(SSkillPrototype v)
    {
        Level = v.Level;
        UseType = v.UseType;
        SubType = v.SubType;
        Param1 = v.Param1;
    }
}

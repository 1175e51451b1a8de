using System.Collections.Generic;

/// <summary>
/// One row of model. Columns: 0 Id, 1 BundleName, 2 PublicGroup, 3 PersonalGroup (the shared and
/// the model's own animation groups), 4 ModelSize, then one animation per column from column 5 to
/// the row's end: the base attack first, then skill slots 0, 1, ... Each animation cell is a
/// comma-separated list of logic frames (for example "10,24": the hit at frame 10, the end at 24).
/// </summary>
public class ModelData
{
    const int FirstAnimColumn = 5;

    public ModelData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        BundleName = itemInfoList[1];
        PublicGroup = itemInfoList[2];
        PersonalGroup = itemInfoList[3];
        ModelSize = float.Parse(itemInfoList[4], System.Globalization.CultureInfo.InvariantCulture);
        AnimData = new List<int[]>();
        for (int i = FirstAnimColumn; i < itemInfoList.Length; ++i)
        {
            string[] parts = itemInfoList[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            int[] frames = new int[parts.Length];
            for (int k = 0; k < parts.Length; ++k)
            {
                frames[k] = int.Parse(parts[k]);
            }
            AnimData.Add(frames);
        }
    }

    public int Id { get; private set; }

    public string BundleName { get; private set; }

    public string PublicGroup { get; private set; }

    public string PersonalGroup { get; private set; }

    public float ModelSize { get; private set; }

    /// <summary>
    /// Index 0 is the base attack, index i + 1 the skill in slot i.
    /// </summary>
    public List<int[]> AnimData { get; private set; }
}

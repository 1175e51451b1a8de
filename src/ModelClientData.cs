/// <summary>
/// One row of model_Client: the sound bundles of a model. Columns: 0 Id (the model ID),
/// 1 VOSoundBundle (voice), 2 WeaponSoundBundle; the later columns are not read.
/// </summary>
public class ModelClientData
{
    public ModelClientData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        VOSoundBundle = itemInfoList[1];
        WeaponSoundBundle = itemInfoList[2];
    }

    public int Id { get; private set; }

    public string VOSoundBundle { get; private set; }

    public string WeaponSoundBundle { get; private set; }
}

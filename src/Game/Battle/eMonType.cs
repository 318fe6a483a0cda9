/// <summary>
/// Monster kinds; MGWave's spawnMonster picks Boss or Normal from the data's Type.
/// </summary>
public enum eMonType
{
    Normal,
    Boss,
    Champ
}

// Champion (boss) mode difficulty; names as GDEChampWaveData.Difficulty
public enum eDifficulty
{
    NORMAL,
    HARD,
    VERYHARD,
    HELL,
    NIGHTMARE,
    INFERNO
}

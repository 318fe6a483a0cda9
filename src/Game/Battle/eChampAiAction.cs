// Names are the MGChampAi coroutines; drawn from Random.Range(0, 2).
public enum eChampAiAction
{
    Skill,
    Wait
}

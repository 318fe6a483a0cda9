// rank_get_top_wave result: the world ranking from the top
public class RANK_GET_TOP_WAVE_RESULT
{
    public RANK_TOP_RANK[] top_rank;
}

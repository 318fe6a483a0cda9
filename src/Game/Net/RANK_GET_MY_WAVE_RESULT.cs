// rank_get_my_wave result: my rank and the entries around it
public class RANK_GET_MY_WAVE_RESULT
{
    public RANK_MY_INFO my_info;
    public RANK_RANGE_INFO[] range_info;
}

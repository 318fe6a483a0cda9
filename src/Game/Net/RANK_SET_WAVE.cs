// rank_set_wave reply
public class RANK_SET_WAVE
{
    public string success;
}

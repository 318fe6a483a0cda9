// rank_get_my_wave reply
public class RANK_GET_MY_WAVE
{
    /// <summary>
    /// Success flag of the reply, held as a string rather than a bool.
    /// </summary>
    public string success;
    public RANK_GET_MY_WAVE_RESULT result;
}

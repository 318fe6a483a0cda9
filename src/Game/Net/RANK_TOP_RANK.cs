// One entry of the world ranking (score = best wave)
public class RANK_TOP_RANK
{
    public string ca_uid;
    public string nickname;
    public string score;
    public string lv_enhance_avg;
}

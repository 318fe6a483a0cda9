// One entry of the ranking around me (score = best wave)
public class RANK_RANGE_INFO
{
    public string ca_uid;
    public string nickname;
    public string score;
    public string lv_enhance_avg;
}

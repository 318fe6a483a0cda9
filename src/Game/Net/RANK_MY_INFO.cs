// My place in the ranking
public class RANK_MY_INFO
{
    public string ca_uid;
    public string rank;
}

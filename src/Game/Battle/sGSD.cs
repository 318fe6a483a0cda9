// A game statistics message (MGGameStatistics queue).
public struct sGSD
{
    public CONEntity _senderEn;
    public ePrefabs _senderObj;
    public eMsg _msg;
    public eTeam _senderTeam;
    public float _msgTime;
}

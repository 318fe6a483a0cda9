// Text language (Kor / Eng / Chn columns of the string table)
public enum eLangCode
{
    KOR,
    ENG,
    CHN
}

// check_notice result: the notice shown by UIServerNotiPopup
public class CHECK_NOTI_RESULT
{
    public string idx;
    public string title;
    public string contents;
}

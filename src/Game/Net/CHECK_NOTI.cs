// check_notice reply (UIServerNotiPopup._notiData)
public class CHECK_NOTI
{
    public string success;
    public CHECK_NOTI_RESULT result;
}

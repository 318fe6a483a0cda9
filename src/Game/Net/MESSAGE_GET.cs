// message_get reply (UIPostPopup.OnCallBackMessageGet)
public class MESSAGE_GET
{
    public string success;
    public MESSAGE_GET_RESULT result;
}

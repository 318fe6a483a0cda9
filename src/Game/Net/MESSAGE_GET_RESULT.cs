// message_get result: the mailbox
public class MESSAGE_GET_RESULT
{
    public string count;
    public MESSAGE_GET_MSG[] message;
}

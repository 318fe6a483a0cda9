// check_nickname reply
public class CHECK_NICKNAME
{
    /// <summary>
    /// Success flag of the reply, held as a string rather than a bool.
    /// </summary>
    public string success;
    public CHECK_NICKNAME_RESULT result;
}

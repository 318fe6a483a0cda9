// check_nickname result: the nickname now held, empty when refused
public class CHECK_NICKNAME_RESULT
{
    public string nickname;
}

// One mail: id, reward item (iid: 0 gold, 1 wood, 2 jewel, 3+ enhance stone), amount, expiry date and text form
public class MESSAGE_GET_MSG
{
    public string mid;
    public string iid;
    public string qty;
    public string limit_date;
    public string message_form;
}

// game_buy_product reply: success only for a receipt the server accepted
public class GAME_BUY_PRODUCT
{
    public string success;
}

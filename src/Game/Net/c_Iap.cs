// Unity IAP receipt (UIPopupShop reads the store's payload from it)
public class c_Iap
{
    public string Payload;
}

/// <summary>
/// Event and parameter names sent to AppsFlyer. The string values are what the backend receives, so
/// renaming a constant is harmless but changing a value starts a new event or parameter.
/// </summary>
public class AppsFlyerAppEventId
{
    public const string IAP_PURCHASE = "af_purchase";
    public const string IAP_REVENUE = "af_revenue";
    public const string IAP_CURRENCY = "af_currency";
    public const string IAP_QUANTITY = "af_quantity";
    public const string IAP_CONTENT_ID = "af_content_id";
    public const string IAP_CONTENT_TYPE = "af_content_type";
    public const string IAP_RECEIPT_ID = "af_receipt_id";

    public const string AD_RWD_REQUEST = "ca_ad_rv_requested";            // 광고 리워드 요청 횟수 / ca_ad_rv_requested / 영수증 Sender ID

    public const string AD_RWD_WATCHING = "ca_ad_rv_initiated";         // 광고 리워드 시청 횟수 / ca_ad_rv_initiated / 영수증 Sender ID
    public const string AD_RWD_COMPLETED = "ca_ad_rv_completed";        // 광고 리워드 완료 횟수 / ca_ad_rv_completed / 영수증 Sender ID
    public const string AD_RWD_SCENE = "ca_scene";                      // 광고 보상형 시청한 씬
    public const string AD_RWD_REWARD_VALUE = "ca_reward";              // 광고 보상형 보상 값
    public const string AD_RWD_REWARD_TYPE = "ca_reward_type";          // 광고 보상형 보상 타입  (열쇠 얼마, 실버얼마, 골드얼마 ...)

    public const string AD_INTS_REQUEST = "ca_ad_interstitial_requested";    // 광고 전면형 요청 / ca_ad_interstitial_requested /영수증 Sender ID
    public const string AD_INTS_IMPRESSION = "ca_ad_interstitial_impression"; // 광고 전면형 노출 / ca_ad_interstitial_impression
    public const string AD_INTS_CLICK = "ca_ad_interstitial_click";            // 광고 전면형 클릭 / ca_ad_interstitial_click  / 영수증 Sender ID
    public const string AD_INTS_EXIT = "ca_ad_interstitial_exit";              // 광고 전면형 이탈 / ca_ad_interstitial_exit
    /// <summary>
    /// AD_INTS_SCENE and AD_RWD_SCENE share the value "ca_scene", so both ad kinds report the scene
    /// under one key.
    /// </summary>
    public const string AD_INTS_SCENE = "ca_scene";                            // 광고 광고 전면형 한 씬 노출
    public const string AD_INTS_COMPLETED = "ca_ad_completed";                 // 광고 광고 전면형 재생 완료 / ca_ad_completed
}

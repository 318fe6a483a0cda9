/// <summary>
/// Static strings shared by the whole process: the game API endpoints, the balance data file
/// locations, and device and advertising identifiers that start empty.
/// </summary>
public static class NetworkEntityData
{
	public static string DevServerURL = "http://dev.example/game/api.php";
	public static string LiveServerURL = "https://live.example/game/api.php";
	public static string EncFileServerURL = "https://files.example/balance/gde_data_enc.bytes";
	public static string TxtFileServerURL = "http://cdn.example/balance/gde_data.txt";

	//단말 정보
	public static string UserDeviceID = string.Empty;
	public static string UserDeviceOS = string.Empty;
	public static string AdvertisingID = string.Empty;		//Cpi 광고
}

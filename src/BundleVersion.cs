/// <summary>
/// Holds the app's bundle identifier and version as static, writable strings.
/// </summary>
public static class BundleVersion {
    public static string bundleid = "com.dorteria.GrowTower";
    public static string bundleversion = "1.7.83";
}

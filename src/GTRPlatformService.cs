/*
 * Component that records itself in a private static field on Awake and exposes Unity's device
 * unique identifier.
 */
using UnityEngine;

public class GTRPlatformService : MonoBehaviour {

    static GTRPlatformService instance = null;

    [SerializeField] bool isAutoLogin = true;

    public static string GetUniqueDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
    private void Awake()
    {
        instance = this;
    }
}

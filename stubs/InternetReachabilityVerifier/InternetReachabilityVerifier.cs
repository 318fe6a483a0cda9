// Stands in for the InternetReachabilityVerifier plugin (plain stand-in): reports the network reachable and verified.
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
    public enum Status
    {
        NetVerified
    }

    public Status CurrentNetStatus
    {
        get { return Status.NetVerified; }
    }
}

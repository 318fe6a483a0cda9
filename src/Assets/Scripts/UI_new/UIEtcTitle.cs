/*
 * MonoBehaviour with an empty Awake; attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using PegasusLib;
using Spine;
using Spine.Unity;

public class UIEtcTitle : MonoBehaviour
{
    GameObject dummyObj;

    void Awake()
    {
    }
}

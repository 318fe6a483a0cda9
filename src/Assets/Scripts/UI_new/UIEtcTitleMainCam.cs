/*
 * Fires the SceneStart trigger on this object's Animator when it wakes.
 */
using UnityEngine;

public class UIEtcTitleMainCam : MonoBehaviour {
    private Animator _myAni;
    private void Awake()
    {
        _myAni = gameObject.GetComponent<Animator>();
        _myAni.SetTrigger("SceneStart");
    }
}

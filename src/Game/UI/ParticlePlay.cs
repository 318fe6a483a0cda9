using UnityEngine;

// Plays a UI particle effect again from the start (box open, item enhance and identify)
public class ParticlePlay : MonoBehaviour
{
    public ParticleSystem _particle;

    public void playPtcl()
    {
        _particle.Stop(true);
        _particle.Play(true);
    }
}

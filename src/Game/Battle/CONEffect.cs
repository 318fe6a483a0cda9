using UnityEngine;

// A pooled effect: switches itself off after _lifeTime; with _lifeTime 0 it stays until its owner switches it off.
public class CONEffect : CONEntity
{
    public float _lifeTime = 1.5f;

    float _leftTime;

    public override void OnEnable()
    {
        base.OnEnable();
        _leftTime = _lifeTime;
    }

    public override void Update()
    {
        base.Update();

        if (_lifeTime <= 0f)
        {
            return;
        }

        _leftTime -= Time.deltaTime;
        if (_leftTime <= 0f)
        {
            setActive(false);
        }
    }
}

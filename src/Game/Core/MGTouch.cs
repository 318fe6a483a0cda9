/*
 * During a running battle, each left-click or new touch moves this object to the tapped world
 * point at z 0, so its TouchMy collider sits there. It then tests that collider against every
 * TouchEn collider in the collision manager and calls OnCustomCollision on the entity of each one
 * it overlaps. generate must run first to add and set up the collider.
 */
using UnityEngine;

// Battle taps: a touch collider (tag TouchMy) put at the tapped world point hits the entities'
// touch colliders (TouchEn), e.g. to collect a wonder point.
public class MGTouch : MGSingleton<MGTouch>
{
    const float TOUCH_SIZE = 1f;

    UCCollider2D _touchCol;

    public void generate()
    {
        if (_touchCol == null)
        {
            _touchCol = gameObject.AddComponent<UCCollider2D>();
        }
        _touchCol._colName = "MyTouchCol";
        _touchCol._myColTag = eCollisionTag.TouchMy;
        _touchCol._colPos = Vector2.zero;
        _touchCol._colSize = new Vector2(TOUCH_SIZE, TOUCH_SIZE);
        // The collider is placed by this transform, which is why Update moves the transform rather
        // than the collider.
        _touchCol._positionStdTs = transform;
    }

    void Update()
    {
        if (_touchCol == null || !Input.GetMouseButtonDown(0))
        {
            return;
        }
        if (Global._nowGameMode != eNowGameMode.BattleGround || Global._gameStat != eGameStatus.Playing
            || GameSceneClass._mainCam == null || GameSceneClass._gColManager == null)
        {
            return;
        }

        Vector3 worldPos = GameSceneClass._mainCam.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(worldPos.x, worldPos.y, 0f);

        var targets = GameSceneClass._gColManager._colList[eCollisionTag.TouchEn];
        // Walking from the end means a hit entity can drop its own collider from this list without
        // the next one being skipped.
        for (int i = targets.Count - 1; i >= 0; i--)
        {
            UCCollider2D target = targets[i];
            if (target._myEn != null && GameSceneClass._gColManager.isCollided(_touchCol, target))
            {
                target._myEn.OnCustomCollision(_touchCol);
            }
        }
    }
}

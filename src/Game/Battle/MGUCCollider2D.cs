using System.Collections.Generic;
using UnityEngine;

// Collision manager for UCCollider2D: the registered boxes by tag; each checking box (attack, heal, touch)
// tests itself against the tag it targets through isCollided.
public class MGUCCollider2D
{
    public Dictionary<eCollisionTag, List<UCCollider2D>> _colList;

    public MGUCCollider2D()
    {
        _colList = new Dictionary<eCollisionTag, List<UCCollider2D>>();
        foreach (eCollisionTag tag in System.Enum.GetValues(typeof(eCollisionTag)))
        {
            _colList.Add(tag, new List<UCCollider2D>());
        }
    }

    public void addColList(eCollisionTag inTag, UCCollider2D inCol)
    {
        if (!_colList[inTag].Contains(inCol))
        {
            _colList[inTag].Add(inCol);
        }
    }

    public void removeColList(eCollisionTag inTag, UCCollider2D inCol)
    {
        _colList[inTag].Remove(inCol);
    }

    // Boxes whose object was destroyed or switched off without leaving drop out at the end of the frame.
    public void LateUpdate()
    {
        foreach (List<UCCollider2D> list in _colList.Values)
        {
            list.RemoveAll(col => col == null || !col.gameObject.activeInHierarchy);
        }
    }

    // Boxes are _colSize around the owner's position plus _colPos (mirrored when the owner faces left).
    public bool isCollided(UCCollider2D inA, UCCollider2D inB)
    {
        if (inA._positionStdTs == null || inB._positionStdTs == null)
        {
            return false;
        }
        Vector2 a = boxCenter(inA);
        Vector2 b = boxCenter(inB);
        return Mathf.Abs(a.x - b.x) * 2f <= inA._colSize.x + inB._colSize.x
            && Mathf.Abs(a.y - b.y) * 2f <= inA._colSize.y + inB._colSize.y;
    }

    Vector2 boxCenter(UCCollider2D inCol)
    {
        Transform ts = inCol._positionStdTs;
        return new Vector2(ts.position.x + inCol._colPos.x * Mathf.Sign(ts.lossyScale.x), ts.position.y + inCol._colPos.y);
    }
}

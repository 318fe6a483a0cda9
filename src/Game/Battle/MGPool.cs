/*
 * Reuse comes first: createObj asks getFreeObj for an inactive entity of the kind and only
 * instantiates when none is left. getFreeObj also creates each kind's list on first request.
 * createObjAsChild builds on createObj and then reparents the result.
 */
using System.Collections.Generic;
using UnityEngine;

// Object pool of the battle entities: one list per prefab kind; an inactive entity is handed out again,
// otherwise Global._prefabDic[kind] is instantiated. MGGame makes one per game scene.
public class MGPool
{
    Dictionary<ePrefabs, List<CONEntity>> _poolDic = new Dictionary<ePrefabs, List<CONEntity>>();

    public CONEntity createObj(ePrefabs inKind, Vector3 inPos)
    {
        CONEntity en = getFreeObj(inKind);
        if (en == null)
        {
            GameObject go = (GameObject)Object.Instantiate(Global._prefabDic[inKind], inPos, Quaternion.identity);
            en = go.GetComponent<CONEntity>();
            // getFreeObj has already created this kind's list, so the indexer cannot miss;
            // Instantiate already placed the new object at inPos.
            _poolDic[inKind].Add(en);
            return en;
        }

        // A reused entity keeps whatever parent it had; position is world space, so it still lands
        // at inPos.
        en._myTransform.position = inPos;
        en.setActive(true);
        return en;
    }

    public CONEntity createObjAsChild(ePrefabs inKind, Vector3 inLocalPos, Transform inParent)
    {
        // The entity is spawned at the parent's world position first. SetParent keeps world
        // position, so the local offset is applied only after reparenting.
        CONEntity en = createObj(inKind, inParent.position);
        en._myTransform.SetParent(inParent);
        en._myTransform.localPosition = inLocalPos;
        return en;
    }

    CONEntity getFreeObj(ePrefabs inKind)
    {
        List<CONEntity> list;
        if (!_poolDic.TryGetValue(inKind, out list))
        {
            list = new List<CONEntity>();
            _poolDic.Add(inKind, list);
        }

        // Entities destroyed elsewhere compare equal to null under Unity's equality, so they are
        // dropped before their _myGameObject is read.
        list.RemoveAll(en => en == null);
        for (int i = 0; i < list.Count; i++)
        {
            // Reuse tests activeSelf, so an entity that is itself active but sits under an
            // inactive parent is not handed out.
            if (!list[i]._myGameObject.activeSelf)
            {
                return list[i];
            }
        }
        return null;
    }
}

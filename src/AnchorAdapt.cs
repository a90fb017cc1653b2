/*
 * On Start, asks the LuaManager singleton to place this transform at currentAnchor, offset by
 * relativePosition.
 */
using UnityEngine;
using Core;
using Game;

public class AnchorAdapt : MonoBehaviour
{
    public Anchor currentAnchor;
    public Vector3 relativePosition;
    // Use this for initialization
    void Start()
    {
        Singleton<LuaManager>.Instance().SetObjPositionByAnchor(currentAnchor, transform, relativePosition);
    }
}

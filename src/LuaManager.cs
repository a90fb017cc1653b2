/*
 * Sets the design-resolution position first, then lets AdaptManager move the target according to
 * the anchor.
 */
using UnityEngine;

namespace Core
{
    /// <summary>
    /// 把对象放在设计分辨率下的位置，再按锚点适配到屏幕
    /// </summary>
    public class LuaManager
    {
        public void SetObjPositionByAnchor(Anchor anchor, Transform target, Vector3 relativePosition)
        {
            target.localPosition = relativePosition;
            AdaptManager.Instance.SetObjPositionByAnchor(anchor, target);
        }
    }
}

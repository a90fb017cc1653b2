/*
 * Maps the screen onto a logical 2D space with (0,0) at the bottom-left corner and pins objects to
 * its corners or center. InitScreenPosition must run first. It sets the logical size, centers the
 * main camera on that space and scales Sprite_Root2D. Until then, GetAnchorPosition and
 * SetObjPositionByAnchor work on the 1280x720 defaults. Instance creates its own GameObject the
 * first time it is read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Core;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// AR 适配器。
/// AR=Anchor Rate;
/// </summary>

public enum Anchor
{
	Center = 0,
	LeftUp = 1,
	LeftDown = 2,
	RightUp = 3,
	RightDown = 4
}
public class AdaptManager : MonoBehaviour
{
	private static AdaptManager instance;
	public static AdaptManager Instance
	{
		get
		{
			if(null == instance)
			{
				instance = new GameObject("AdaptManager").AddComponent<AdaptManager>();
			}
			return instance;
		}
	}
	//屏幕高度
	private float CurrentSreenHeight = BASE_SCREEN_HEIGHT;
	//屏幕宽度
	private float CurrentSreenWidth = BASE_SCREEN_WIDTH;
	//基准分辨率下的屏幕宽度
	public static float BASE_SCREEN_WIDTH = 1280f;
	//基准分辨率下的屏幕高度
	public static float BASE_SCREEN_HEIGHT = 720f;
	//是否横屏游戏
	public static bool IS_LANDSCAPE = true;
	//屏幕适配的方案
	public static bool IS_HEIGHT_ADAPT = true;
	public float CurrentScale = 1f;
	public Vector3 CurrentPoition = Vector3.zero;

	/// <summary>
	/// 初始化屏幕位置信息
	/// </summary>
	public void Init()
	{
		InitScreenPosition();
	}

	/// <summary>
	/// 初始化屏幕位置信息
	/// </summary>
	public void InitScreenPosition()
	{
		Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Transform root2D = GameObject.Find("Sprite_Root2D").transform;
		// Height adapt keeps the logical height at 720 and widens the space with the aspect ratio,
		// leaving CurrentScale and orthographicSize unchanged. Example: 2340x1080 gives a width of
		// 720*2340/1080 = 1560.
		if(IS_HEIGHT_ADAPT)
		{
			CurrentSreenHeight = BASE_SCREEN_HEIGHT;
			CurrentSreenWidth = BASE_SCREEN_HEIGHT * Screen.width / Screen.height;
			CurrentPoition = new Vector3(CurrentSreenWidth / 2 , CurrentSreenHeight / 2, 0);
		}
		else
		{
			// Otherwise the space is measured in pixels and the 2D root is scaled by width over
			// 1280, so a 1920-pixel-wide screen gives 1.5.
			CurrentSreenHeight = Screen.height;
			CurrentSreenWidth = Screen.width;
			CurrentScale = CurrentSreenWidth / BASE_SCREEN_WIDTH;
			CurrentPoition = new Vector3(CurrentSreenWidth / 2 , CurrentSreenHeight / 2, 0);
			mainCamera.orthographicSize = CurrentSreenHeight / 2;
		}
		// Placing the camera at half width and half height makes logical (0,0) the bottom-left
		// screen corner; z is pulled back by 100.
		mainCamera.transform.localPosition = CurrentPoition + new Vector3(0 , 0, -100);
		root2D.localScale = Vector2.one * CurrentScale;
	}
		
	/// <summary>
	/// 获得该锚点的坐标，Anchor
	/// </summary>
	/// <returns>The position by anchor.</returns>
	/// <param name="anchor">Anchor.</param>
	public Vector2 GetAnchorPosition(Anchor anchor)
	{
		Vector2 result = Vector2.one;
		if(anchor == Anchor.Center)
		{
			//中心点
			result = new Vector2(CurrentSreenWidth / 2 , CurrentSreenHeight / 2);
		}
		else if(anchor == Anchor.LeftUp)
		{
			//左上角
			result = new Vector2(0f , CurrentSreenHeight);
		}
		else if(anchor == Anchor.LeftDown)
		{
			//左下角
			result = new Vector2(0f , 0f);
		}
		else if(anchor == Anchor.RightUp)
		{
			//右上角
			result = new Vector2(CurrentSreenWidth , CurrentSreenHeight);
		}
		else if(anchor == Anchor.RightDown)
		{
			//右下角
			result = new Vector2(CurrentSreenWidth , 0f);
		}
		return result;

	}

	/// <summary>
	/// 将对象放到某个锚点上
	/// </summary>
	/// <param name="anchor">Anchor.</param>
	/// <param name="targetObj">Target object.</param>
	public void SetObjPositionByAnchor(Anchor anchor,Transform targetObj)
	{
		Vector2 point = GetAnchorPosition(anchor);
		// The current position is read as if laid out for 1280x720 and moved to keep its distance
		// from the anchor's edges. Center discards it, and LeftDown keeps it as is.
		if(anchor == Anchor.Center)
		{
			targetObj.transform.localPosition = point;
		}
		else if (anchor == Anchor.LeftUp)
		{
			Vector2 newPos = new Vector2(targetObj.transform.position.x, point.y -(BASE_SCREEN_HEIGHT - targetObj.transform.position.y));
			targetObj.transform.localPosition = newPos;
		}
		else if (anchor == Anchor.LeftDown)
		{
			Vector2 newPos = targetObj.transform.position;
			targetObj.transform.localPosition = newPos;
		}
		else if (anchor == Anchor.RightUp)
		{
			// Example: with a logical width of 1560, an object at x = 1200 is 80 from the base
			// right edge and lands at 1560 - 80 = 1480.
			Vector2 newPos = new Vector2(point.x - (BASE_SCREEN_WIDTH - targetObj.transform.position.x), point.y - (BASE_SCREEN_HEIGHT - targetObj.transform.position.y));
			targetObj.transform.localPosition = newPos;
		}
		else if (anchor == Anchor.RightDown)
		{
			Vector2 newPos = new Vector2(point.x - (BASE_SCREEN_WIDTH - targetObj.transform.position.x), targetObj.transform.position.y);
			targetObj.transform.localPosition = newPos;
		}
	}

}

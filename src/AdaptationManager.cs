using System;
using UnityEngine;

/// <summary>
/// Watches the screen size and tells the subscribed AdaptationBase components when it changes.
/// Made on first use and kept across scene loads.
/// </summary>
public class AdaptationManager : MonoBehaviour
{
    private static AdaptationManager instance;

    public event Action onScreenResize;

    private int screenWidth;
    private int screenHeight;

    public static AdaptationManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject managerObj = new GameObject("AdaptationManager");
                DontDestroyOnLoad(managerObj);
                instance = managerObj.AddComponent<AdaptationManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
    }

    void Update()
    {
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            if (onScreenResize != null)
            {
                onScreenResize();
            }
        }
    }
}

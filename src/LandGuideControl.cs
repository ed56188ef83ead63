using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新手引导
/// </summary>
public class LandGuideControl : MonoBehaviour {
    // Use this for initialization
    void Start () {
       
    }
    // Update is called once per frame
    void Update () {
		
	}
}
/// <summary>
/// 新手引导数据校验
/// </summary>
[Serializable]
public class GuideEntity
{
    /// <summary>
    /// 错误为0, 1为成功
    /// </summary>
    public int status;
}

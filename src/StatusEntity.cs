using System;
using UnityEngine;

/// <summary>
///  返回的状态码
/// </summary>
[Serializable]
public class StatusEntity
{
    /// <summary>
    /// 土地Id
    /// </summary>
    public int id;
    public int status;
    /// <summary>
    /// 种子数量
    /// </summary>
    public int num;

    /// <summary>
    /// 保鲜剂倒计时
    /// </summary>
    public int cloudSecond;
    public int awardCash;
    public int type;
    /// <summary>
    /// 需要的物品数量
    /// </summary>
    public int needCoin;
    /// <summary>
    /// 视频道具
    /// </summary>
    public int videoNum;
    /// <summary>
    /// 道具数量
    /// </summary>
    public int awardNum;
}

using System;
using UnityEngine;

/// <summary>
/// 土地数据解析实体
/// </summary>
[Serializable]
public class LandListEntity
{
    /// <summary>
    /// 返回状态码
    /// </summary>
    public int status;

    /// <summary>
    /// 红包等级
    /// </summary>
    public int orderLevel;
    /// <summary>
    /// 红包数量
    /// </summary>
    public int awardCash;
    /// <summary>
    /// 订单数据
    /// </summary>
    public LandEntity[] farmOrderDataList;
    /// <summary>
    /// 土地数据
    /// </summary>
    public LandEntity[] landList;
    /// <summary>
    /// 红包领取数据
    /// </summary>
    public LandEntity[] redPackList;
}

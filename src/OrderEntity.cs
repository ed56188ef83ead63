using System;
using UnityEngine;

/// <summary>
/// 首页订单解析实体
/// </summary>
[Serializable]
public class OrderEntity
{
    /// <summary>
    /// 订单Id
    /// </summary>
    public int id;
    /// <summary>
    /// 持有数量
    /// </summary>
    public int ownNum;
    /// <summary>
    /// 农田持有目标数量
    /// </summary>
    public int targetNum;
    /// <summary>
    /// 连接
    /// </summary>
    public String imgUrl;
}

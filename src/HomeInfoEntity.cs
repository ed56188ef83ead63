using System;
using UnityEngine;

/// <summary>
/// 首页数据解析实体
/// </summary>
[Serializable]
public class HomeInfoEntity
{
    /// <summary>
    /// 金币数量
    /// </summary>
    public int coins;
    /// <summary>
    /// 米粒数量
    /// </summary>
    public int ore;
    /// <summary>
    /// 点点币数量
    /// </summary>
    public int cents;
    /// <summary>
    /// 小时钟数量
    /// </summary>
    public int subClockNum;

    /// <summary>
    /// 保鲜剂倒计时
    /// </summary>
    public int cloudSecond;

    /// <summary>
    /// 保鲜剂数量
    /// </summary>
    public int cloudNum;

    /// <summary>
    /// 打开次数
    /// </summary>
    public int boxNum;

    /// <summary>
    /// 加速剂数量
    /// </summary>
    public int acceleratorsNum;

    /// <summary>
    /// 头像链接
    /// </summary>
    public String imgUrl;    

    /// <summary>
    /// 种子次数
    /// </summary>
    public int plantBoxNum;
}

using System;
using UnityEngine;

/// <summary>
/// 单个农场推荐
/// </summary>
[Serializable]
public class LandEntity
{
    /// <summary>
    /// 农田Id
    /// </summary>
    public int id;
    /// <summary>
    /// 农田名称
    /// </summary>
    public String name;
    /// <summary>
    /// 解锁价格
    /// </summary>
    public int unlockPrice;

    /// <summary>
    /// 种子价格
    /// </summary>
    public int seedPrice;
    /// <summary>
    /// 收益
    /// </summary>
    public int profit;
    /// <summary>
    /// 生长时间
    /// </summary>
    public int second;
    /// <summary>
    /// 倒计时时间
    /// </summary>
    public int countDownSecond;
    /// <summary>
    /// 农田状态 0:正常 1：空地 2:未成熟 3:已成熟 4:上锁
    /// </summary>
    public int status;
    /// <summary>
    /// 持有数量
    /// </summary>    
    public int seedNum;
    public int ownNum;
    /// <summary>
    /// 农田持有目标数量
    /// </summary>
    public int targetNum;
    /// <summary>
    /// 连接
    /// </summary>
    public string imgUrl;

    /// <summary>
    /// 保鲜剂倒计时
    /// </summary>
    public int cloudSecond;

    /// <summary>
    /// 加速剂倒计时
    /// </summary>
    public int acceleratorsSecond;

    /// <summary>
    ///  新手引导状态
    /// </summary>
    public int guideStatus;
    /// <summary>
    /// 第六块地取金币
    /// </summary>
    public int coins;
    /// <summary>
    /// 新手引导总共的时间
    /// </summary>
    public int totalSecond;
    /// <summary>
    /// 成熟时金额显示
    /// </summary>
    public string coinsStr;
}

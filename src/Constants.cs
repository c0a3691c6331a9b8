/*
 * Holds tuning values: play-area bounds plus shared constants for scoring, revive cost and limits,
 * view distance, actor count, and UI timings in seconds.
 */
using UnityEngine;

public class Constants {
    //left right top bottom
    public float top = 6.5f;
    /// <summary>
    /// The bounds are instance fields, not constants, so each Constants object carries its own
    /// copy.
    /// </summary>
    public float bottom = -7.5f;
    public float left = -3.4f;
    public float right = 3.4f;

    //跳过关卡加分
    public const int CrossAddScore = 1;
    //复活扣除金钱
    public const int ReliveMoney = 100;
    //起始显示广告次数
    public const int minTopShowRelive = 10;
    //单局最大复活
    public const int maxReliveNum = 1;
    //暂停跳关玩具奖励金币
    public const int ThomasGold = 100;
    //视距
    public const float ViewDistance = 30f;
    // 角色的数目
    public const int acotrNumber = 24;
    //loading关闭的时间
    public const float loadingCloseTime = 0.5f;
    //窗帘关闭的时间
    public const float CurtainCloseTime = 0.67f;
    //ui伸缩的动画时间
    public const float ShowUIAnimationTime = 0.5f;
    //ui延迟执行的动画播放时间
    public const float ShowUIAnimationDelayTime = 0.75f;
}

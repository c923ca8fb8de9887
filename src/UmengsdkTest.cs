using UnityEngine;
using UM_GameAnalytics;

/// <summary>
/// Umengsdk test.
/// 测试脚本
/// </summary>
public class UmengsdkTest : MonoBehaviour {
    
}

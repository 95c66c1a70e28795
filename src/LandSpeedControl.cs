/*
 * Carries only a land slot index, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 加速类
/// </summary>
public class LandSpeedControl : MonoBehaviour
{
    public int position = -1;
}

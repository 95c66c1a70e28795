/// <summary>
/// 工具类
/// </summary>
public class UnityUtil
{
    /// <summary>
    /// 倒计时 HH:mm:ss，小于0按0
    /// </summary>
    public static string getCountdown(int second)
    {
        if (second < 0)
        {
            second = 0;
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", second / 3600, second % 3600 / 60, second % 60);
    }
}

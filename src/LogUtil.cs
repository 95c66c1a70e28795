using UnityEngine;

//日志工具类
public class LogUtil
{
}

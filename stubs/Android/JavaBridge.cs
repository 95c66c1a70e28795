// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy): here the
// Java side is the app stand-in in HostActivity.cs, or nothing when the game runs as in the editor.
using System.Reflection;
using AndroidApp;

namespace UnityEngine
{
    public abstract class AndroidJavaObject
    {
        public abstract void Call(string methodName, params object[] args);
    }

    public class AndroidJavaClass
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        /// <summary>UnityPlayer.currentActivity: the app's activity, null in the editor.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)UnityPlayer.currentActivity;
            return default(T);
        }
    }

    /// <summary>The Java side calls an interface method by name; private methods answer too.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
            return null;
        }
    }
}

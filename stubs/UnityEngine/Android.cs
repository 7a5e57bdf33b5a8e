// Stand-in for the Android activity (com.unity3d.player.UnityPlayer.currentActivity: WeChat login,
// network notice, update check) behind Unity's AndroidJavaClass/AndroidJavaObject. It prints each
// call and keeps it in a list; a Call<T> answers default(T).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal static readonly List<string> calls = new List<string>();
        readonly string javaName;

        public AndroidJavaObject(string className) { javaName = className; }

        /// <summary>Host: the calls made so far, as "method(arguments)".</summary>
        public static List<string> Calls() { lock (calls) return new List<string>(calls); }

        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(javaName + "." + fieldName) : default;

        public void Call(string methodName, params object[] args) => Record(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return default;
        }

        void Record(string methodName, object[] args)
        {
            var line = methodName + "(" + string.Join(", ", args) + ")";
            lock (calls) calls.Add(line);
            Console.WriteLine("Android " + javaName + ": " + line);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

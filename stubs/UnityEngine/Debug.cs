// Stand-in for UnityEngine.Debug: the log goes to the console, and to the host's listener.
using System;
using UnityEngine.Hosting;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log, null);
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning, null);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error, Environment.StackTrace);
        }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace);
        }

        static void Write(object message, LogType type, string stack)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? string.Empty : type + ": ";
            Console.Error.WriteLine(prefix + text);
            if (type == LogType.Exception && stack != null)
            {
                Console.Error.WriteLine(stack);
            }
            EngineLoop.Log(text, stack, type);
        }
    }
}

/*
 * Forwards to Unity's Debug output only while Settings.ShowDebugLog is true; the single-argument
 * Log wraps the message in a rich-text color tag using Settings.DebugLogColor, while the overload
 * with a context object logs it without color.
 */
using System;

using UnityEngine;

namespace Gallerex.GALLANO
{
    public static class Logger
    {
        public static void Break()
        {
            if (IsEnable())
            {
                Debug.Break();
            }
        }

        public static void Log(object message)
        {
            if (IsEnable())
            {
                Debug.Log("<color=" + Settings.DebugLogColor + ">" + message + "</color>");
            }
        }

        public static void Log(object message, UnityEngine.Object context)
        {
            if (IsEnable())
            {
                Debug.Log(message, context);
            }
        }

        private static bool IsEnable()
        {
            return Settings.ShowDebugLog;
        }
    }
}

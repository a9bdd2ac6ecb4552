/*
 * Static logging wrappers: Log goes through Debuger.Log, while errors and warnings go straight to
 * UnityEngine.Debug.
 */
using Dranenex.Aquarius.Engine;
using UnityEngine;

namespace Dranenex.Aquarius.Engine
{
    public class WiDebug
    {
        public static void Log(string info)
        {
            Debuger.Log(info);
        }

        public static void LogError(string info)
        {
            Debug.LogError(info);
        }

        public static void LogWarning(string info)
        {
            Debug.LogWarning(info);
        }
    }
}

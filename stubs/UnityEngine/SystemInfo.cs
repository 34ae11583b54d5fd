// Stand-in for UnityEngine.SystemInfo: what this machine is.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName.ToLowerInvariant(); }
        }

        public static string deviceModel
        {
            get { return "PC"; }
        }

        public static string processorType
        {
            get { return Environment.ProcessorCount + " x " + System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture; }
        }

        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        public static int graphicsMemorySize
        {
            // Always 0 here; Unity reports the graphics card's memory in megabytes.
            get { return 0; }
        }

        public static string graphicsDeviceName
        {
            get { return "none"; }
        }
    }
}

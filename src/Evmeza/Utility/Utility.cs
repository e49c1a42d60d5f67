/*
 * Caches one WaitForSeconds per distinct duration so coroutines that wait the same time share one
 * instance instead of allocating a new one each time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evmeza.Utility
{
    public static class Utility
    {
        private static Dictionary<float, WaitForSeconds> waitSecondsDict = new Dictionary<float, WaitForSeconds>();

        public static WaitForSeconds WaitTime(float time)
        {
            if (waitSecondsDict.ContainsKey(time))
            {
                return waitSecondsDict[time];
            }
            else
            {
                // The first request for a duration creates and stores it, and later requests
                // return that same object.
                WaitForSeconds w = new WaitForSeconds(time);
                waitSecondsDict[time] = w;
                return w;
            }
        }
    }
}

// Stand-in for Steamworks.NET and a running, signed-in Steam client, written from the game's
// calls: achievements set and cleared locally, StoreStats storing them and raising the stored
// callbacks to those registered with Callback<T>.Create. Not Steam's code.
using System.Collections.Generic;
using System.Linq;

namespace Steamworks
{
    /// <summary>
    /// Whether the Steam client started; tests may set it false to play offline.
    /// </summary>
    public static class SteamManager
    {
        public static bool Initialized { get; set; } = true;
    }

    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }
    }

    public struct UserStatsReceived_t
    {
    }

    public struct UserStatsStored_t
    {
    }

    public struct UserAchievementStored_t
    {
        public string m_rgchAchievementName;
        public uint m_nCurProgress;
        public uint m_nMaxProgress;
    }

    public class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private static readonly List<DispatchDelegate> Registered = new List<DispatchDelegate>();

        public static Callback<T> Create(DispatchDelegate func)
        {
            Registered.Add(func);
            return new Callback<T>();
        }

        internal static void Raise(T param)
        {
            foreach (DispatchDelegate func in Registered.ToArray())
            {
                func(param);
            }
        }
    }

    public static class SteamUserStats
    {
        private static readonly HashSet<string> Achieved = new HashSet<string>();
        private static HashSet<string> Stored = new HashSet<string>();

        public static bool SetAchievement(string pchName)
        {
            Achieved.Add(pchName);
            return true;
        }

        public static bool ClearAchievement(string pchName)
        {
            Achieved.Remove(pchName);
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = Achieved.Contains(pchName);
            return true;
        }

        /// <summary>
        /// Stores the local state, then raises UserStatsStored_t and one UserAchievementStored_t
        /// (max progress 0, a full unlock) for each unlock that was not stored before.
        /// </summary>
        public static bool StoreStats()
        {
            string[] newlyStored = Achieved.Except(Stored).ToArray();
            Stored = new HashSet<string>(Achieved);
            Callback<UserStatsStored_t>.Raise(new UserStatsStored_t());
            foreach (string name in newlyStored)
            {
                Callback<UserAchievementStored_t>.Raise(new UserAchievementStored_t { m_rgchAchievementName = name });
            }
            return true;
        }
    }
}

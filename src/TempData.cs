using System.Collections.Generic;

/// <summary>
/// Values handed from one panel or reply handler to the next, by key.
/// </summary>
public static class TempData
{
    public static class GlobalDatas
    {
        private static readonly Dictionary<string, object> s_Datas = new Dictionary<string, object>();

        /// <summary>Stores value under key, replacing any earlier one.</summary>
        public static void AddData(string key, object value)
        {
            s_Datas[key] = value;
        }

        public static void UpdateData(string key, object value)
        {
            s_Datas[key] = value;
        }

        public static bool HaveData(string key)
        {
            return s_Datas.ContainsKey(key);
        }

        /// <summary>The value under key, or the type's default when there is none.</summary>
        public static T GetData<T>(string key)
        {
            object value;
            if (s_Datas.TryGetValue(key, out value))
                return (T)value;
            return default(T);
        }

        /// <summary>False when there was nothing under key.</summary>
        public static bool RemoveData(string key)
        {
            return s_Datas.Remove(key);
        }
    }
}

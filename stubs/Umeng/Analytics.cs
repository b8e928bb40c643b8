// Stand-in for the Umeng analytics SDK: each event name the code calls, a no-op (nothing is sent from here).
namespace Umeng
{
    public static class Analytics
    {
        public static void bgu(string eventId) { }
        public static void OnEvent(string eventId) { }
        public static void NoParamsEvent(string eventId) { }
        public static void TrackEvent(string eventId) { }
        public static void Event(string eventId) { }
        public static void Start(string appKey) { }
        public static void OnUmeng(string eventId) { }
        public static void LogEvent(string eventId) { }
        public static void CustomEvent(string eventId) { }
        public static void bpToolBoxLog(string eventId) { }
        public static void SendEvent(string eventId) { }
        public static void StartLevel(string level) { }
        public static void CourseShow(string eventId) { }
    }
}

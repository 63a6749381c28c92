// Stand-in for the web score board uploader: it holds the values the program hands it; nothing is sent.
namespace ZalleDor
{
    public static class WebContestStatusUploader
    {
        public static string ValueScore1 = "";
        public static string ValueScore2 = "";
        public static string ValueScore3 = "";
        public static string ValueScore4 = "";
        public static string Q20 = "";
        public static string Q60 = "";
        public static int MinutesSinceUpload = 0;

        public static void MinuteTick()
        {
            MinutesSinceUpload++;
        }
    }
}

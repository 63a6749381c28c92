// Stand-in for the CW keyer device (a keyer sending Morse for the program): no keyer is attached here.
namespace ZalleDor
{
    public static class CW
    {
        // 3 is keying through a Winkey keyer; 0 is no keying.
        public static int KeyingOption = 0;
        public static bool keyboardSending = false;
    }

    public static class Winkey
    {
        // 0 is a keyer that is not sending.
        public static int WKStatus = 0;
    }
}

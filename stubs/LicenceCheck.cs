namespace ZalleDor
{
    // Stand-in for the maker's licence server, which checks a call and password when the
    // program is registered. That server cannot be reached from here, so this check refuses
    // every call and password.
    public static class LicenceCheck
    {
        /// <summary>Whether the password registers the call; always false here.</summary>
        public static bool PasswordIsValid(string call, string password)
        {
            return false;
        }
    }
}

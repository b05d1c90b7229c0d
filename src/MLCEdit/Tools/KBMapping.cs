namespace MLCEdit.Tools
{
    /// <summary>
    /// Maps the PC keyboard onto the controller's key S bits while simulating: digits 0-9 are
    /// S0-S9 and letters A-Z are S10-S35; other keys have no bit.
    /// </summary>
    public static class KBMapping
    {
        public static int keyCodeToSbit(int keyCode)
        {
            if (keyCode >= '0' && keyCode <= '9')
                return keyCode - '0';
            if (keyCode >= 'A' && keyCode <= 'Z')
                return keyCode - 'A' + 10;
            return -1;
        }
    }
}

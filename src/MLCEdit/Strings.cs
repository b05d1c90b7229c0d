using Microsoft.VisualBasic;

namespace MLCEdit
{
    /// <summary>
    /// Stands before Microsoft.VisualBasic.Strings for the program's code: StrConv converts between
    /// Simplified and Traditional Chinese where the platform can, and passes the text unchanged
    /// where it cannot (Mono throws PlatformNotSupportedException).
    /// </summary>
    public static class Strings
    {
        public static string StrConv(string str, VbStrConv conversion, int localeID)
        {
            try
            {
                return Microsoft.VisualBasic.Strings.StrConv(str, conversion, localeID);
            }
            catch (System.PlatformNotSupportedException)
            {
                return str;
            }
        }
    }
}

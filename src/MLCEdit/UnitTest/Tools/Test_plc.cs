/*
 * NUnit cases for the static plc helpers that format, normalize and check relay device names such
 * as R0614.20, plus the text shown for a relay value. Each test method only forwards its argument
 * to the matching plc method, and NUnit compares the return with ExpectedResult.
 */
using MLCEdit.Tools;
using NUnit.Framework;
using System;

namespace MLCEdit.UnitTest.Tools
{
    /// <summary>
    /// Each TestCase row is one call, and each method is named after the plc member it checks.
    /// </summary>
    class Test_plc
    {
        /// <summary>
        /// GetPrintString drops leading zeros from both the number and the part after the dot. For
        /// example, R0614.04 becomes R614.4 and I000 becomes I0, while I101 keeps its inner zero.
        /// </summary>
        [TestCase("R0614.20", ExpectedResult = "R614.20")]
        [TestCase("O1", ExpectedResult = "O1")]
        [TestCase("C20", ExpectedResult = "C20")]
        [TestCase("S100", ExpectedResult = "S100")]
        [TestCase("A125", ExpectedResult = "A125")]
        [TestCase("R614", ExpectedResult = "R614")]
        [TestCase("R0614", ExpectedResult = "R614")]
        [TestCase("R0614.04", ExpectedResult = "R614.4")]
        [TestCase("I0", ExpectedResult = "I0")]
        [TestCase("I000", ExpectedResult = "I0")]
        [TestCase("I001", ExpectedResult = "I1")]
        [TestCase("I101", ExpectedResult = "I101")]
        [TestCase("I123", ExpectedResult = "I123")]
        public string GetPrintString(string szInput)
        {
            return plc.GetPrintString(szInput);
        }


        /// <summary>
        /// Normalize pads the other way. The cases show numbers padded to three digits (O5 to O005,
        /// CT1 to CT001), R numbers to four (R614 to R0614, with R00614 trimmed to R0614), and the
        /// part after the dot to two digits (R0614.4 to R0614.04).
        /// </summary>
        [TestCase("R00614", ExpectedResult = "R0614")]
        [TestCase("S100", ExpectedResult = "S100")]
        [TestCase("R614", ExpectedResult = "R0614")]
        [TestCase("I0", ExpectedResult = "I000")]
        [TestCase("R0614.4", ExpectedResult = "R0614.04")]
        [TestCase("R614.20", ExpectedResult = "R0614.20")]
        [TestCase("CT1", ExpectedResult = "CT001")]
        [TestCase("A125", ExpectedResult = "A125")]
        [TestCase("O5", ExpectedResult = "O005")]
        [TestCase("C20", ExpectedResult = "C020")]
        public string Normalize(string szInputName)
        {
            string strNormalizedRelayName = "";

            // The test reads the result only from the ref argument.
            plc.Normalize(szInputName, ref strNormalizedRelayName);
            return strNormalizedRelayName;
        }

        /// <summary>
        /// Only -1 and 0 map to text; any other value, positive or negative, yields an empty
        /// string.
        /// </summary>
        [TestCase(-1, ExpectedResult = "ON")]
        [TestCase(0, ExpectedResult = "OFF")]
        [TestCase(5, ExpectedResult = "")]
        [TestCase(-100, ExpectedResult = "")]
        public string GetRelayState(int nRelayValue)
        {
            return plc.GetRelayState(nRelayValue);
        }

        /// <summary>
        /// Cases sit on both sides of each bound: I511 and I512, R65535 and R65536 with and without
        /// a dot part, and R0.31 and R0.32.
        /// </summary>
        [TestCase("R7550.21", ExpectedResult = true)] //正常10進位
        [TestCase("I1.1", ExpectedResult = false)] //I不可帶小數
        [TestCase("I-1", ExpectedResult = false)] //負數
        [TestCase("K50", ExpectedResult = false)] //K設備
        [TestCase("R75.50.50", ExpectedResult = false)] //錯誤語法
        [TestCase("S150", ExpectedResult = true)] //正常，S值域0 ~ 1000
        [TestCase("A400", ExpectedResult = true)] //正常，A值域0 ~ 1000
        [TestCase("R0.32", ExpectedResult = false)] //index不可 > 31
        [TestCase("I0", ExpectedResult = true)] //正常，I值域0 ~ 511
        [TestCase("I255", ExpectedResult = true)] //正常，I值域0 ~ 511
        [TestCase("O50", ExpectedResult = true)] //正常，O値域50 ~ 149
        [TestCase("C300", ExpectedResult = true)] //正常，C値域300 ~ 511
        [TestCase("R550", ExpectedResult = true)] //說明1 (e.g. R550 <=> R550.00)
        [TestCase("R0.31", ExpectedResult = true)] //說明1配合完整語法。 (e.g. R550.00 <=> R0.31)
        [TestCase("I511", ExpectedResult = true)] //I設備值域0 ~ 511
        [TestCase("I512", ExpectedResult = false)] //I512越界，I設備值域0 ~ 511
        [TestCase("R65535", ExpectedResult = true)] //正常，R/S唯一值域最大值 65535
        [TestCase("R65536", ExpectedResult = false)] //R/S唯一值域最大值 65535
        [TestCase("R65535.0", ExpectedResult = true)] //正常，R/S唯一值域最大值 65535
        [TestCase("R65536.0", ExpectedResult = false)] //R65536越界
        [TestCase("R0.31", ExpectedResult = true)] //說明1配合完整語法。 (e.g. R550.00 <=> R0.31)
        public bool isLegalDevice(string szInputName)
        {
            return plc.isLegalDevice(szInputName);
        }
    }
}

/*
 * Declares static P/Invoke wrappers over a native library, bound by export ordinal ("#n" entry
 * points) rather than by name, so each number must match the library's export table. The calls
 * read bits, registers, timers and counters by index, write some of them back, run or stop a
 * program held in a byte buffer, check its syntax, and generate code into a buffer.
 */
using System.Runtime.InteropServices;

namespace MLCEdit.Tools
{ 
    class LadDllAPI
    {
        /// <summary>
        /// No CallingConvention is given, so every import here uses the default Winapi convention
        /// (stdcall on x86 Windows).
        /// </summary>
        [DllImport("LadDLL.dll", EntryPoint = "#100")]
        public static extern int GetErrorLine();

        [DllImport("LadDLL.dll", EntryPoint = "#102")]
        public static extern int GetErrorCount();

        [DllImport("LadDLL.dll", EntryPoint = "#104")]
        public static extern int GetPrivateKey();

        [DllImport("LadDLL.dll", EntryPoint = "#105")]
        public static extern void SetPrivateKey(
        int nNewValue
        );

        [DllImport("LadDLL.dll", EntryPoint = "#106")]
        public static extern int GetIBit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#107")]
        public static extern int GetOBit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#108")]
        public static extern int GetCBit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#109")]
        public static extern int GetSBit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#110")]
        public static extern int GetABit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#111")]
        public static extern int GetTimerBit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#112")]
        public static extern int GetCounterBit(
        int No
        );

        [DllImport("LadDLL.dll", EntryPoint = "#113")]
        public static extern int GetRegister(
        int No
        );

        /// <summary>
        /// Besides the int result, the native side writes two values back through the ref
        /// parameters, which C# requires the caller to initialise first.
        /// </summary>
        [DllImport("LadDLL.dll", EntryPoint = "#114")]
        public static extern int GetTimerState(
        int No,
         ref int Elapse,
         ref int Setting
        );

        [DllImport("LadDLL.dll", EntryPoint = "#115")]
        public static extern int GetCounterState(
        int No,
        ref int Count,
         ref int Setting
        );

        [DllImport("LadDLL.dll", EntryPoint = "#116")]
        public static extern void Stop();

        [DllImport("LadDLL.dll", EntryPoint = "#117")]
        public static extern void PutIBit(
        int No,
        int Value
        );

        [DllImport("LadDLL.dll", EntryPoint = "#118")]
        public static extern void PutSBit(
        int No,
        int Value
        );

        [DllImport("LadDLL.dll", EntryPoint = "#119")]
        public static extern void PutRegister(
        int No,
        int Value
        );

        /// <summary>
        /// Passing ref buffer[0] hands the native side a pointer to the start of a byte array; Size
        /// gives its length, and the bool result uses default four-byte BOOL marshalling.
        /// </summary>
        [DllImport("LadDLL.dll", EntryPoint = "#120")]
        public static extern bool Run(
        ref byte pData,
        int Size
        );

        /// <summary>
        /// Only the start pointer is passed, so no buffer length reaches the native side.
        /// </summary>
        [DllImport("LadDLL.dll", EntryPoint = "#121")]
        public static extern int SyntaxCheck(ref byte pData);

        /// <summary>
        /// CharSet.Unicode marshals filename as a UTF-16 string; pCode is passed like Run's buffer
        /// but with no length argument.
        /// </summary>
        [DllImport("LadDLL.dll", EntryPoint = "#122", CharSet = CharSet.Unicode)]
        public static extern int GenerateILCode(string filename,
        ref byte pCode
        );

        [DllImport("LadDLL.dll", EntryPoint = "#123")]
        public static extern void PutABit(
        int No,
        int Value
        );

        [DllImport("LadDLL.dll", EntryPoint = "#124")]
        public static extern int GetSyntaxErrType();
    }
}

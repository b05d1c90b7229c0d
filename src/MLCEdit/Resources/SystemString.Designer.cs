namespace MLCEdit.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 這個類別透過類似 ResGen 或 Visual Studio 的工具自動產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SystemString {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemString() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MLCEdit.Resources.SystemString", typeof(SystemString).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對所有
        ///   執行緒的 Resource Lookup 執行覆寫。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CheckErrorString_1 {
            get {
                return ResourceManager.GetString("CheckErrorString_1", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_3 {
            get {
                return ResourceManager.GetString("CheckErrorString_3", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_4 {
            get {
                return ResourceManager.GetString("CheckErrorString_4", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_5 {
            get {
                return ResourceManager.GetString("CheckErrorString_5", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_6 {
            get {
                return ResourceManager.GetString("CheckErrorString_6", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_7 {
            get {
                return ResourceManager.GetString("CheckErrorString_7", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_CellArgumentFault {
            get {
                return ResourceManager.GetString("CheckErrorString_CellArgumentFault", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_CellOpen {
            get {
                return ResourceManager.GetString("CheckErrorString_CellOpen", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_EmptyLadder {
            get {
                return ResourceManager.GetString("CheckErrorString_EmptyLadder", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_LinkDistExceed {
            get {
                return ResourceManager.GetString("CheckErrorString_LinkDistExceed", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_LinkLableNotFound {
            get {
                return ResourceManager.GetString("CheckErrorString_LinkLableNotFound", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_NULL {
            get {
                return ResourceManager.GetString("CheckErrorString_NULL", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_PrivateKeyLocked {
            get {
                return ResourceManager.GetString("CheckErrorString_PrivateKeyLocked", resourceCulture);
            }
        }
        
        internal static string CheckErrorString_Short {
            get {
                return ResourceManager.GetString("CheckErrorString_Short", resourceCulture);
            }
        }
        
        internal static string CheckOKString {
            get {
                return ResourceManager.GetString("CheckOKString", resourceCulture);
            }
        }
        
        internal static string CSRFile {
            get {
                return ResourceManager.GetString("CSRFile", resourceCulture);
            }
        }
        
        internal static string CUSCMTFile {
            get {
                return ResourceManager.GetString("CUSCMTFile", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string Edit_Add {
            get {
                return ResourceManager.GetString("Edit_Add", resourceCulture);
            }
        }
        
        internal static string Edit_Copy {
            get {
                return ResourceManager.GetString("Edit_Copy", resourceCulture);
            }
        }
        
        internal static string Edit_Cut {
            get {
                return ResourceManager.GetString("Edit_Cut", resourceCulture);
            }
        }
        
        internal static string Edit_Delete {
            get {
                return ResourceManager.GetString("Edit_Delete", resourceCulture);
            }
        }
        
        internal static string Edit_DeleteCell {
            get {
                return ResourceManager.GetString("Edit_DeleteCell", resourceCulture);
            }
        }
        
        internal static string Edit_ExpressError {
            get {
                return ResourceManager.GetString("Edit_ExpressError", resourceCulture);
            }
        }
        
        internal static string Edit_InsertComment {
            get {
                return ResourceManager.GetString("Edit_InsertComment", resourceCulture);
            }
        }
        
        internal static string Edit_InsertMultipleLine {
            get {
                return ResourceManager.GetString("Edit_InsertMultipleLine", resourceCulture);
            }
        }
        
        internal static string Edit_InsertSingleLine {
            get {
                return ResourceManager.GetString("Edit_InsertSingleLine", resourceCulture);
            }
        }
        
        internal static string Edit_LabelHasExisted {
            get {
                return ResourceManager.GetString("Edit_LabelHasExisted", resourceCulture);
            }
        }
        
        internal static string Edit_LabelRepeatError {
            get {
                return ResourceManager.GetString("Edit_LabelRepeatError", resourceCulture);
            }
        }
        
        internal static string Edit_Paste {
            get {
                return ResourceManager.GetString("Edit_Paste", resourceCulture);
            }
        }
        
        internal static string Edit_RTSHasExisted {
            get {
                return ResourceManager.GetString("Edit_RTSHasExisted", resourceCulture);
            }
        }
        
        internal static string Err_FastEndRepeat {
            get {
                return ResourceManager.GetString("Err_FastEndRepeat", resourceCulture);
            }
        }
        
        internal static string Error_FileNotExist {
            get {
                return ResourceManager.GetString("Error_FileNotExist", resourceCulture);
            }
        }
        
        internal static string ErrorString_1 {
            get {
                return ResourceManager.GetString("ErrorString_1", resourceCulture);
            }
        }
        
        internal static string ErrorString_2 {
            get {
                return ResourceManager.GetString("ErrorString_2", resourceCulture);
            }
        }
        
        internal static string ErrorString_3 {
            get {
                return ResourceManager.GetString("ErrorString_3", resourceCulture);
            }
        }
        
        internal static string ErrorString_4 {
            get {
                return ResourceManager.GetString("ErrorString_4", resourceCulture);
            }
        }
        
        internal static string ErrorString_5 {
            get {
                return ResourceManager.GetString("ErrorString_5", resourceCulture);
            }
        }
        
        internal static string ErrorString_6 {
            get {
                return ResourceManager.GetString("ErrorString_6", resourceCulture);
            }
        }
        
        internal static string ExportCmtCheckMsg {
            get {
                return ResourceManager.GetString("ExportCmtCheckMsg", resourceCulture);
            }
        }
        
        internal static string ExportCmtSuccessMsg {
            get {
                return ResourceManager.GetString("ExportCmtSuccessMsg", resourceCulture);
            }
        }
        
        internal static string ExportUpdateMsg {
            get {
                return ResourceManager.GetString("ExportUpdateMsg", resourceCulture);
            }
        }
        
        internal static string File_ExportDosAPP {
            get {
                return ResourceManager.GetString("File_ExportDosAPP", resourceCulture);
            }
        }
        
        internal static string File_ImportDosAPP {
            get {
                return ResourceManager.GetString("File_ImportDosAPP", resourceCulture);
            }
        }
        
        internal static string File_Open {
            get {
                return ResourceManager.GetString("File_Open", resourceCulture);
            }
        }
        
        internal static string Force {
            get {
                return ResourceManager.GetString("Force", resourceCulture);
            }
        }
        
        internal static string Hint {
            get {
                return ResourceManager.GetString("Hint", resourceCulture);
            }
        }
        
        internal static string ILErrorString {
            get {
                return ResourceManager.GetString("ILErrorString", resourceCulture);
            }
        }
        
        internal static string ILSuccessString {
            get {
                return ResourceManager.GetString("ILSuccessString", resourceCulture);
            }
        }
        
        internal static string ImportCustomComment_Hint {
            get {
                return ResourceManager.GetString("ImportCustomComment_Hint", resourceCulture);
            }
        }
        
        internal static string ImportStandardComment_Hint {
            get {
                return ResourceManager.GetString("ImportStandardComment_Hint", resourceCulture);
            }
        }
        
        internal static string MainProgram {
            get {
                return ResourceManager.GetString("MainProgram", resourceCulture);
            }
        }
        
        internal static string SaveFail {
            get {
                return ResourceManager.GetString("SaveFail", resourceCulture);
            }
        }
        
        internal static string SaveSuccess {
            get {
                return ResourceManager.GetString("SaveSuccess", resourceCulture);
            }
        }
        
        internal static string SIMUMsg_SimulateStop {
            get {
                return ResourceManager.GetString("SIMUMsg_SimulateStop", resourceCulture);
            }
        }
        
        internal static string SIMUMsg_Simulating {
            get {
                return ResourceManager.GetString("SIMUMsg_Simulating", resourceCulture);
            }
        }
        
        internal static string StringChangetoCHS {
            get {
                return ResourceManager.GetString("StringChangetoCHS", resourceCulture);
            }
        }
        
        internal static string StringChangetoEN {
            get {
                return ResourceManager.GetString("StringChangetoEN", resourceCulture);
            }
        }
        
        internal static string StringChangetoTW {
            get {
                return ResourceManager.GetString("StringChangetoTW", resourceCulture);
            }
        }
        
        internal static string SubProgram {
            get {
                return ResourceManager.GetString("SubProgram", resourceCulture);
            }
        }
        
        internal static string SuggestValue {
            get {
                return ResourceManager.GetString("SuggestValue", resourceCulture);
            }
        }
        
        internal static string SysMsg_QueryReloadLadder {
            get {
                return ResourceManager.GetString("SysMsg_QueryReloadLadder", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderFail {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderFail", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderFail_CheckStatus {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderFail_CheckStatus", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderFailbyCNC {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderFailbyCNC", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderFailbyLaser {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderFailbyLaser", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderFailbyROT {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderFailbyROT", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderFailbySPLC {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderFailbySPLC", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderNotSupported {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderNotSupported", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderSuccess {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderSuccess", resourceCulture);
            }
        }
        
        internal static string SysMsg_ReloadLadderWarning {
            get {
                return ResourceManager.GetString("SysMsg_ReloadLadderWarning", resourceCulture);
            }
        }
        
        internal static string SysString_Comment {
            get {
                return ResourceManager.GetString("SysString_Comment", resourceCulture);
            }
        }
        
        internal static string SysString_DefaultComment {
            get {
                return ResourceManager.GetString("SysString_DefaultComment", resourceCulture);
            }
        }
        
        internal static string SysString_Edit {
            get {
                return ResourceManager.GetString("SysString_Edit", resourceCulture);
            }
        }
        
        internal static string SysString_FormatErr {
            get {
                return ResourceManager.GetString("SysString_FormatErr", resourceCulture);
            }
        }
        
        internal static string SysString_LongComment {
            get {
                return ResourceManager.GetString("SysString_LongComment", resourceCulture);
            }
        }
        
        internal static string SysString_Modify {
            get {
                return ResourceManager.GetString("SysString_Modify", resourceCulture);
            }
        }
        
        internal static string SysString_RangeErr {
            get {
                return ResourceManager.GetString("SysString_RangeErr", resourceCulture);
            }
        }
        
        internal static string SysString_SelectAll {
            get {
                return ResourceManager.GetString("SysString_SelectAll", resourceCulture);
            }
        }
        
        internal static string SysString_ShortComment {
            get {
                return ResourceManager.GetString("SysString_ShortComment", resourceCulture);
            }
        }

        internal static string SystemString1 {
            get {
                return ResourceManager.GetString("SystemString1", resourceCulture);
            }
        }
        
        internal static string SystemString10 {
            get {
                return ResourceManager.GetString("SystemString10", resourceCulture);
            }
        }
        
        internal static string SystemString11 {
            get {
                return ResourceManager.GetString("SystemString11", resourceCulture);
            }
        }
        
        internal static string SystemString12 {
            get {
                return ResourceManager.GetString("SystemString12", resourceCulture);
            }
        }
        
        internal static string SystemString15 {
            get {
                return ResourceManager.GetString("SystemString15", resourceCulture);
            }
        }
        
        internal static string SystemString16 {
            get {
                return ResourceManager.GetString("SystemString16", resourceCulture);
            }
        }
        
        internal static string SystemString2 {
            get {
                return ResourceManager.GetString("SystemString2", resourceCulture);
            }
        }
        
        internal static string SystemString3 {
            get {
                return ResourceManager.GetString("SystemString3", resourceCulture);
            }
        }
        
        internal static string TCPError_ConnectError {
            get {
                return ResourceManager.GetString("TCPError_ConnectError", resourceCulture);
            }
        }
        
        internal static string TCPError_ConnectFail {
            get {
                return ResourceManager.GetString("TCPError_ConnectFail", resourceCulture);
            }
        }
        
        internal static string TCPError_ErrorCode {
            get {
                return ResourceManager.GetString("TCPError_ErrorCode", resourceCulture);
            }
        }
        
        internal static string TCPError_TransferFail {
            get {
                return ResourceManager.GetString("TCPError_TransferFail", resourceCulture);
            }
        }
        
        internal static string TCPErrorHelp_ConnectionAborted {
            get {
                return ResourceManager.GetString("TCPErrorHelp_ConnectionAborted", resourceCulture);
            }
        }
        
        internal static string TCPErrorHelp_ConnectionReset {
            get {
                return ResourceManager.GetString("TCPErrorHelp_ConnectionReset", resourceCulture);
            }
        }
        
        internal static string TCPErrorHelp_HostUnreachable {
            get {
                return ResourceManager.GetString("TCPErrorHelp_HostUnreachable", resourceCulture);
            }
        }
        
        internal static string TCPErrorHelp_NetUnreachable {
            get {
                return ResourceManager.GetString("TCPErrorHelp_NetUnreachable", resourceCulture);
            }
        }
        
        internal static string TCPErrorHelp_TimeOut {
            get {
                return ResourceManager.GetString("TCPErrorHelp_TimeOut", resourceCulture);
            }
        }
        
        internal static string TCPErrorHelp_TimeOutDropped {
            get {
                return ResourceManager.GetString("TCPErrorHelp_TimeOutDropped", resourceCulture);
            }
        }
        
        internal static string TCPMsg_ConnectSuccess {
            get {
                return ResourceManager.GetString("TCPMsg_ConnectSuccess", resourceCulture);
            }
        }
        
        internal static string TCPMsg_ConnectTo {
            get {
                return ResourceManager.GetString("TCPMsg_ConnectTo", resourceCulture);
            }
        }
        
        internal static string TCPMsg_Disconnect {
            get {
                return ResourceManager.GetString("TCPMsg_Disconnect", resourceCulture);
            }
        }
        
        internal static string TCPMsg_DownloadSuccess {
            get {
                return ResourceManager.GetString("TCPMsg_DownloadSuccess", resourceCulture);
            }
        }
        
        internal static string TCPMsg_RetryConnect {
            get {
                return ResourceManager.GetString("TCPMsg_RetryConnect", resourceCulture);
            }
        }
        
        internal static string TCPMsg_SaveNotify {
            get {
                return ResourceManager.GetString("TCPMsg_SaveNotify", resourceCulture);
            }
        }
        
        internal static string TCPMsg_UploadSuccess {
            get {
                return ResourceManager.GetString("TCPMsg_UploadSuccess", resourceCulture);
            }
        }
    }
}

// Stand-in for the vault program's interop interfaces (EPDM.Interop.epdm): only the members the
// add-in calls, in the form it calls them. The classes in this folder implement them on a folder
// of this machine.
namespace EPDM.Interop.epdm
{
    public interface IEdmAddIn5
    {
        void GetAddInInfo(ref EdmAddInInfo poInfo, IEdmVault5 poVault, IEdmCmdMgr5 poCmdMgr);
        void OnCmd(ref EdmCmd poCmd, ref EdmCmdData[] ppoData);
    }

    public interface IEdmCmdMgr5
    {
        void AddHook(EdmCmdType eCmdType, object poUnused);
    }

    public interface IEdmVault5
    {
        string RootFolderPath { get; }
        IEdmObject5 GetObject(EdmObjectType eType, int lObjectID);
        IEdmFile5 GetFileFromPath(string bsPath, out IEdmFolder5 ppoRetParentFolder);
        IEdmFolder5 GetFolderFromPath(string bsPath);
        object CreateUtility(EdmUtility eType);
        /// <summary>
        /// Returns nothing here, while the vault program's MsgBox returns the button pressed.
        /// </summary>
        void MsgBox(int lParentWnd, string bsMsg, EdmMBoxType eType, string bsCaption);
        void GetErrorString(int lErrorCode, out string pbsErrorName, out string pbsErrorDescription);
    }

    public interface IEdmVault9 : IEdmVault5
    {
        void GetObjects(ref EdmObjectInfo[] ppoObjects);
    }

    public interface IEdmVault11 : IEdmVault9
    {
    }

    public interface IEdmObject5
    {
        int ID { get; }
        string Name { get; }
    }

    public interface IEdmState5
    {
        string Name { get; }
    }

    public interface IEdmFile5 : IEdmObject5
    {
        IEdmState5 CurrentState { get; }
        int CurrentVersion { get; }
        string CurrentRevision { get; }
        bool IsLocked { get; }
        int GetLocalVersionNo(ref object poFolderIDOrPath);
        string GetLocalPath(int lFolderID);
        IEdmEnumeratorVariable8 GetEnumeratorVariable();
        IEdmStrLst5 GetConfigurations(ref object poDisplayNames);
        void LockFile(int lParentFolderID, int lParentWnd);
        void UnlockFile(int lParentWnd, string bsComment);
        void GetFileCopy(int lParentWnd, ref object poVersionNoOrRevisionName, ref object poPathOrFolderID, int lEdmGetFlags, string bsNewName);
    }

    public interface IEdmFolder5 : IEdmObject5
    {
        bool HasRightsEx(int lRights, int lReserved);
        void DeleteFile(int lParentWnd, int lFileID, bool bDeleteLocal);
        int AddFile(int lParentWnd, string bsSrcPath, string bsNewName, int lEdmAddFlags);
    }

    public interface IEdmPos5
    {
        bool IsNull { get; }
    }

    public interface IEdmStrLst5
    {
        IEdmPos5 GetHeadPosition();
        string GetNext(IEdmPos5 poPos);
    }

    public interface IEdmEnumeratorVariable8
    {
        bool GetVar(string bsVarName, string bsCfgName, out object poRetValue);
        void CloseFile(bool bFlush);
    }

    public interface IEdmVariable5
    {
        int ID { get; }
        string Name { get; }
    }

    public interface IEdmVariableMgr5
    {
        IEdmVariable5 GetVariable(ref object oIDOrName);
        IEdmPos5 GetFirstVariablePosition();
        IEdmVariable5 GetNextVariable(IEdmPos5 poPos);
    }

    public interface IEdmTaskProperties
    {
        int TaskFlags { get; set; }
        object GetValEx(string bsValName);
        void SetValEx(string bsValName, object oValue);
        void SetSetupPages(EdmTaskSetupPage[] ppoPages);
        void SetMenuCmds(EdmTaskMenuCmd[] ppoMenuCmds);
    }

    public interface IEdmTaskInstance
    {
        object GetValEx(string bsValName);
        void SetValEx(string bsValName, object oValue);
        EdmTaskStatus GetStatus();
        void SetStatus(EdmTaskStatus eStatus, int lHRESULT = 0, string bsCustomMsg = "", object poNextInvocation = null, string bsExtraInfo = null);
        void SetProgressRange(int lMax, int lPos, string bsDocStr);
        void SetProgressPos(int lPos, string bsDocStr);
    }

    /// <summary>Progress and messages of a vault operation, reported to the add-in's callback.</summary>
    public interface IEdmCallback
    {
        void SetStatusMessage(int lOperationID, string bsMessage);
    }

    public interface IEdmCallback6 : IEdmCallback
    {
    }

    public interface IEdmUnlockOpCallback
    {
        void SetStatusMessage(int lOperationID, string bsMessage);
    }

    public interface IEdmGetOpCallback
    {
        void SetStatusMessage(int lOperationID, string bsMessage);
    }

    public interface IEdmBatchGet
    {
        void AddSelection(EdmVault5 poVault, ref EdmSelItem[] ppoSelection);
        void CreateTree(int lParentWnd, int lEdmGetCmdFlags);
        void GetFiles(int lParentWnd, IEdmGetOpCallback poCallback);
    }

    public interface IEdmBatchAdd
    {
        void AddFolderPath(string bsFolderPath, int lParentFolderID, int lEdmAddFlags);
        void AddFileFromPath(string bsSrcPath, int lDestFolderID, int lID, string bsNewName, int lEdmAddFlags);
        void CommitAdd(int lParentWnd, ref EdmFileInfo[] ppoRetFiles, int lEdmAddFlags, IEdmCallback6 poCallback);
    }

    public interface IEdmBatchUnlock
    {
        string Comment { get; set; }
        void AddSelection(EdmVault5 poVault, ref EdmSelItem[] ppoSelection);
        void CreateTree(int lParentWnd, int lEdmUnlockBuildTreeFlags, IEdmUnlockOpCallback poCallback);
        void UnlockFiles(int lParentWnd, IEdmUnlockOpCallback poCallback);
    }

    public interface IEdmBatchUpdate2
    {
        void SetVar(int lFileID, int lVariableID, ref object poValue, string bsConfiguration);
        void CommitUpdate(out EdmBatchError2[] ppoErrors, IEdmCallback poCallback);
    }

    public interface IEdmAddCustomRefs
    {
        void AddReferencesPath(int lParentFileID, ref string[] ppoRefPaths);
        void CreateTree(int lEdmCreateReferenceFlags);
        void CreateReferences();
    }
}

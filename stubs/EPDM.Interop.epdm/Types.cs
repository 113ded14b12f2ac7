// Stand-in for the vault program's interop types (EPDM.Interop.epdm): the enums and structures
// that the add-in and its host pass to each other, with only the members the add-in uses.
using System;

namespace EPDM.Interop.epdm
{
    public enum EdmCmdType
    {
        EdmCmd_TaskRun = 1,
        EdmCmd_TaskSetup,
        EdmCmd_TaskDetails,
        EdmCmd_TaskSetupButton,
        EdmCmd_TaskLaunch
    }

    public enum EdmObjectType
    {
        EdmObject_File = 1,
        EdmObject_Folder = 2
    }

    public enum EdmUtility
    {
        EdmUtil_BatchGet = 1,
        EdmUtil_BatchAdd,
        EdmUtil_BatchUnlock,
        EdmUtil_BatchUpdate,
        EdmUtil_VariableMgr,
        EdmUtil_AddCustomRefs
    }

    [Flags]
    public enum EdmTaskFlag
    {
        EdmTask_SupportsChangeState = 1,
        EdmTask_SupportsDetails = 2,
        EdmTask_SupportsInitExec = 4,
        EdmTask_SupportsScheduling = 8
    }

    public enum EdmTaskStatus
    {
        EdmTaskStat_Waiting = 0,
        EdmTaskStat_Running,
        EdmTaskStat_DoneOK,
        EdmTaskStat_DoneFailed,
        EdmTaskStat_DoneCancelled,
        EdmTaskStat_CancelPending,
        EdmTaskStat_SuspensionPending,
        EdmTaskStat_Suspended,
        EdmTaskStat_ResumePending
    }

    public enum EdmMBoxType
    {
        EdmMbt_Icon_Exclamation = 0x30
    }

    /// <summary>The command the host hands to the add-in; copied by value, as the add-in expects.</summary>
    public struct EdmCmd
    {
        public EdmCmdType meCmdType;
        public object mpoVault;
        public object mpoExtra;
        public int mlParentWnd;
        public string mbsComment;
        public short mbCancel;
    }

    /// <summary>One selected object of a command: IDs, path and configuration.</summary>
    public struct EdmCmdData
    {
        public int mlObjectID1;
        public int mlObjectID2;
        public string mbsStrData1;
        public string mbsStrData2;
        public int mlLongData1;
    }

    public struct EdmAddInInfo
    {
        public string mbsAddInName;
        public string mbsCompany;
        public string mbsDescription;
        public int mlAddInVersion;
        public int mlRequiredVersionMajor;
        public int mlRequiredVersionMinor;
    }

    public struct EdmTaskSetupPage
    {
        public string mbsPageName;
        public int mlPageHwnd;
        public object mpoPageImpl;
    }

    public struct EdmTaskMenuCmd
    {
        public int mlCmdID;
        public int mlEdmMenuFlags;
        public string mbsMenuString;
        public string mbsStatusBarHelp;
    }

    public struct EdmObjectInfo
    {
        public EdmObjectType meType;
        public int moObjectID;
        public object mpoObject;
    }

    public struct EdmSelItem
    {
        public int mlDocID;
        public int mlProjID;
    }

    /// <summary>A file handed back by a batch add: its path and where it now is in the vault.</summary>
    public struct EdmFileInfo
    {
        public string mbsPath;
        public int mlFileID;
        public int mlFolderID;
    }

    public struct EdmBatchError2
    {
        public int mlFileID;
        public int mlVariableID;
        public string mbsMessage;

        public override string ToString()
        {
            return string.Format("file {0}, variable {1}: {2}", mlFileID, mlVariableID, mbsMessage);
        }
    }
}

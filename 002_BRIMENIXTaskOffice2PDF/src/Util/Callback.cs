using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.Util.Callback
{
    /// <summary>
    /// Receives what the vault reports while adding files and writes it to the log.
    /// </summary>
    class EdmCallback6Impl : IEdmCallback6
    {
        public void SetStatusMessage(int lOperationID, string bsMessage)
        {
            Logger.LogMsg("Add: " + bsMessage, Logger.LogLevel.Info);
        }
    }

    /// <summary>
    /// Receives what the vault reports while checking files in and writes it to the log.
    /// </summary>
    class EdmUnlockCallbackImpl : IEdmUnlockOpCallback
    {
        public void SetStatusMessage(int lOperationID, string bsMessage)
        {
            Logger.LogMsg("Check in: " + bsMessage, Logger.LogLevel.Info);
        }
    }

    /// <summary>
    /// Receives what the vault reports while getting files and writes it to the log.
    /// </summary>
    class EdmGetCallbackImpl : IEdmGetOpCallback
    {
        public void SetStatusMessage(int lOperationID, string bsMessage)
        {
            Logger.LogMsg("Get: " + bsMessage, Logger.LogLevel.Info);
        }
    }

    /// <summary>
    /// Receives what the vault reports while updating variables and writes it to the log.
    /// </summary>
    class EdmCallbackImpl : IEdmCallback
    {
        public void SetStatusMessage(int lOperationID, string bsMessage)
        {
            Logger.LogMsg("Update: " + bsMessage, Logger.LogLevel.Info);
        }
    }
}

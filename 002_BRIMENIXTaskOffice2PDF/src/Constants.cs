namespace BRIMENIX.Task.Office2PDF
{
    /// <summary>
    /// Values shared by the setup pages and the executor.
    /// </summary>
    class Constants
    {
        /// <summary>
        /// The kind of task; kept in the task as its number under "Office2PDF_Script_Type".
        /// </summary>
        public enum ScriptType
        {
            General = 0,
            OfficeToPDF = 1,
            DWGDXFToPDF = 2
        }
    }
}

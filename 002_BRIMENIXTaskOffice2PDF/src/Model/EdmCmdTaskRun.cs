/*
 * Carries one task-run command entry as named properties.
 */
using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.Model
{
    class EdmCmdTaskRun
    {
        public string ConfigurationName { get; set; }
        public int FileID { get; set; }
        public string FilePath { get; set; }
        public EdmObjectType ObjectType { get; set; }
        public int ParentFolderID { get; set; }

        internal EdmCmdTaskRun()
        {
        }
        
        /// <summary>
        /// Maps the raw command fields: the first object ID to the file, the second to the parent
        /// folder, the first string to the path, the second to the configuration, and the long
        /// value cast to an object type.
        /// </summary>
        public EdmCmdTaskRun(int mlObjectID1, int mlObjectID2, string mbsStrData1, string mbsStrData2, int mlLongData1)
        {
            this.FileID = mlObjectID1;
            this.ParentFolderID = mlObjectID2;
            this.FilePath = mbsStrData1;
            this.ConfigurationName = mbsStrData2;
            this.ObjectType = (EdmObjectType)mlLongData1;
        }
    }
}

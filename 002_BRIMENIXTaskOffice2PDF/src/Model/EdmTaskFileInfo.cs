/*
 * Describes one file's conversion: where the source lives, where the main, secondary and temporary
 * outputs go, their vault IDs, and whether the conversion succeeded. Folder and file names are
 * computed from the full paths on each read, so only the path properties hold state. GetFileType
 * classifies the source by extension, using the same arrays the add-in uses to filter launches.
 */
using System;
using System.IO;
using System.Linq;

namespace BRIMENIX.Task.Office2PDF.Model{
    [Serializable]
    public class EdmTaskFileInfo
    {
        
        /// <summary>
        /// Entries are lowercase with a leading dot, matching Path.GetExtension output after
        /// ToLower.
        /// </summary>
        internal static string[] wordExtensions = {".doc", ".docx", ".docm", ".rtf"};
        internal static string[] excelExtensions = {".xls", ".xlsx", ".xlsm", ".csv"};
        internal static string[] ppExtensions = {".ppt", ".pptx"};
        internal static string[] DwgDxfExtensions = { ".dwg", ".dxf" };

        public enum FileType
        {
            Word,
            Excel,
            PowerPoint,
            Unknown
        }

        public EdmTaskFileInfo()
        {
        }

        /// <summary>
        /// The extension is lowercased before the lookup, so "Report.DOCX" gives Word and
        /// "data.csv" gives Excel. DWG and DXF files, though accepted at launch, fall through to
        /// Unknown, as does an unset source path after a logged warning.
        /// </summary>
        public FileType GetFileType()
        {
            string extension = "";
            if (string.IsNullOrEmpty(this.SourceFileName)) {
                Util.Logger.LogMsg("Source FileName has not been set yet!", BRIMENIX.Task.Office2PDF.Util.Logger.LogLevel.Warning);
                return FileType.Unknown;
            }
            extension = Path.GetExtension(this.SourceFileName).ToLower();
        	if (wordExtensions.Contains(extension))
			{
				return FileType.Word;
			}
			else if (excelExtensions.Contains(extension))
			{
				return FileType.Excel;
			}
			else if (ppExtensions.Contains(extension))
			{
                return FileType.PowerPoint;
			}

            return FileType.Unknown;
        }

        public string SourceFilePath { get; set; }
        /// <summary>
        /// This value is derived: a path ending in \out\a.pdf gives a folder ending in \out and a
        /// file name of a.pdf.
        /// </summary>
        public string SourceFolderPath { get { return Path.GetDirectoryName(this.SourceFilePath); } }
        public int SourceParentFolderID { get; set; }
        public string SourceFileName { get { return Path.GetFileName(this.SourceFilePath); } }
        public int SourceFileID { get; set; }

        public string OutputFilePath { get; set; }
        public string OutputFolderPath { get { return Path.GetDirectoryName(this.OutputFilePath); } }
        public int OutputFolderID { get; set; }
        public string OutputFilename { get { return Path.GetFileName(this.OutputFilePath); } }
        public int OutputFileID { get; set; }

        public string SecOutputFilePath { get; set; }
        public string SecOutputFolderPath { get { return Path.GetDirectoryName(this.SecOutputFilePath); } }
        public int SecOutputFolderID { get; set; }
        public string SecOutputFilename { get { return Path.GetFileName(this.SecOutputFilePath); } }
        public int SecOutputFileID { get; set; }

        public string TempOutputFilePath { get; set; }
        public string TempSecOutputFilePath { get; set; }

        public bool success { get; set; }
        public string errorMsg { get; set; }
    }
}

// Part of the stand-ins for Word, Excel, PowerPoint and DraftSight: hands a document to LibreOffice
// (soffice, headless) to be written as a PDF file.
using System;
using System.Diagnostics;
using System.IO;

namespace Office.StandIn
{
    internal static class LibreOffice
    {
        /// <summary>
        /// Converts a document to a PDF file with the given LibreOffice export filter, optionally
        /// only a page range such as "2-3"; throws when LibreOffice makes no PDF.
        /// </summary>
        public static void ToPdf(string source, string output, string filter, string pageRange)
        {
            source = Path.GetFullPath(source.Replace('\\', '/'));
            output = Path.GetFullPath(output.Replace('\\', '/'));
            if (!File.Exists(source))
                throw new FileNotFoundException("No such document: " + source, source);
            string outDir = Path.Combine(Path.GetTempPath(), "soffice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outDir);
            try
            {
                string target = "pdf:" + filter;
                if (!string.IsNullOrEmpty(pageRange))
                    target += ":{\"PageRange\":{\"type\":\"string\",\"value\":\"" + pageRange + "\"}}";
                // Mono splits the arguments as a shell does, so the single quotes keep the filter options one argument.
                var info = new ProcessStartInfo("soffice")
                {
                    Arguments = string.Format("--headless --norestore \"-env:UserInstallation=file://{0}\" --convert-to '{1}' --outdir \"{2}\" \"{3}\"",
                                              Path.Combine(Path.GetTempPath(), "soffice-standin-profile"), target, outDir, source),
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                string messages;
                using (var process = Process.Start(info))
                {
                    messages = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                }
                string pdf = Path.Combine(outDir, Path.GetFileNameWithoutExtension(source) + ".pdf");
                if (!File.Exists(pdf))
                    throw new IOException("LibreOffice could not convert " + source + ": " + messages.Trim());
                Directory.CreateDirectory(Path.GetDirectoryName(output));
                File.Copy(pdf, output, true);
            }
            finally
            {
                Directory.Delete(outDir, true);
            }
        }
    }
}

/*
 * Converts Office files to PDF by driving Word, Excel or PowerPoint through late-bound COM, and
 * can also compile a Visual Basic script at runtime and call its Main method. Each converter
 * starts its own application instance from a ProgID and opens the file built from the
 * EdmTaskFileInfo's source folder and file name. It writes to TempOutputFilePath and, when
 * SecOutputFilePath is set, also to TempSecOutputFilePath, then closes the file and quits the
 * application. Failures surface only as a log entry and a false return; none is rethrown.
 */
using EPDM.Interop.epdm;
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using BRIMENIX.Task.Office2PDF.Model;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;

namespace BRIMENIX.Task.Office2PDF.Util
{
    class Converter
    {
        /// <summary>
        /// Compiles the script with the Visual Basic CodeDom provider, creates SolidWorks.TaskAddin
        /// from the result and late-binds a call to its Main. It returns false after logging if
        /// compilation, instantiation or invocation fails, and true otherwise.
        /// </summary>
        public static bool RunCodeAtRuntime(string script, List<string> arguments, string ref_Path, List<string> references)
        {
            Object[] parms;

            System.CodeDom.Compiler.CodeDomProvider oCodeDomProvider = new Microsoft.VisualBasic.VBCodeProvider();
            System.CodeDom.Compiler.CompilerParameters oCompilerParameters = new System.CodeDom.Compiler.CompilerParameters();

            // An empty or null ref_Path keeps the assembly in memory and skips the caller's
            // reference list entirely.
            if (string.IsNullOrEmpty(ref_Path))
            {
                // Generate an in-memory assembly
                oCompilerParameters.GenerateInMemory = true;
            }
            else
            {
                // Generate an physical assembly
                oCompilerParameters.GenerateInMemory = false;
                // Temporary compiler files go under ref_Path, and the false flag means they are
                // not kept once the collection is cleaned up.
                oCompilerParameters.TempFiles = new System.CodeDom.Compiler.TempFileCollection(ref_Path, false);
                // Only this branch reads references, so it must be non-null whenever ref_Path is
                // set.
                foreach (string reference in references)
                {
                    oCompilerParameters.ReferencedAssemblies.Add(reference);
                }
            }

            // Needed default references
            oCompilerParameters.ReferencedAssemblies.Add("System.dll");
            // These defaults are added in both branches, after any caller-supplied references.
            oCompilerParameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            oCompilerParameters.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");

            System.CodeDom.Compiler.CompilerResults oCompilerResults = oCodeDomProvider.CompileAssemblyFromSource(oCompilerParameters, new String[] { script });

            // Compile the Assembly from Source's code
            if (oCompilerResults.Errors.HasErrors)
            {
                // Each compiler error is logged with its script line, and nothing is instantiated.
                foreach (CompilerError error in oCompilerResults.Errors)
                {
                    Logger.LogMsg("Error: Line>" + error.Line.ToString() + ", " + error.ErrorText, Logger.LogLevel.Error);
                }
                return false;
            }

            Assembly oAssembly = oCompilerResults.CompiledAssembly;
            // Assembly.CreateInstance returns null when no public type has exactly this
            // namespace-qualified name; the next check turns that into a logged failure.
            Object oInstance = oAssembly.CreateInstance("SolidWorks.TaskAddin");

            if (oInstance == null)
            {
                Logger.LogMsg("Unable to load class.", Logger.LogLevel.Error);
                return false;
            }

            // With no arguments, Main is still called with one parameter whose value is null, so
            // the script's Main needs a single parameter. Otherwise each string becomes its own
            // parameter; two strings bind to a two-parameter Main.
            if (arguments.Count() == 0)
            {
                parms = new Object[1];
            }
            else
            {
                parms = arguments.ToArray();
            }

            try
            {

                // A missing Main, a parameter count mismatch and any exception thrown inside Main
                // all land in this catch, and only the message is logged.
                oInstance.GetType().InvokeMember("Main", BindingFlags.InvokeMethod, null, oInstance, parms);

            }
            catch (Exception ex)
            {
                Logger.LogMsg("Unable to invoke member. Error: " + ex.Message, Logger.LogLevel.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts a Word document. The inner finally quits and releases Word even if opening or
        /// saving throws. The outer catch covers failing to start Word: GetTypeFromProgID returns
        /// null for an unregistered ProgID, and CreateInstance then throws.
        /// </summary>
        static bool ConvertWordDocToPDF(EdmTaskFileInfo file)
        {
            bool bReturn = false;
            try
            {
                Logger.LogMsg("Initialize application", Logger.LogLevel.Info);
                Type objWord = Type.GetTypeFromProgID("Word.Application");
                dynamic objAppWord = Activator.CreateInstance(objWord);

                objAppWord.Visible = false;
                try
                {
                    Logger.LogMsg("Open document", Logger.LogLevel.Info);
                    // Boxed as object because Open takes this argument by ref.
                    object FileToOpen = Path.Combine(file.SourceFolderPath, file.SourceFileName);
                    dynamic objDoc = objAppWord.Documents.Open(ref FileToOpen);

                    Logger.LogMsg("Save document as pdf", Logger.LogLevel.Info);
                    // The second argument selects the output format, and the secondary copy uses
                    // the same value.
                    objDoc.SaveAs2(file.TempOutputFilePath, 17);

                    // Whether to write a second file is decided by SecOutputFilePath, but the file
                    // is written to TempSecOutputFilePath.
                    if (!String.IsNullOrEmpty(file.SecOutputFilePath))
                    {
                        Logger.LogMsg("Save document as pdf", Logger.LogLevel.Info);
                        objDoc.SaveAs2(file.TempSecOutputFilePath, 17);
                    }

                    Logger.LogMsg("Close document", Logger.LogLevel.Info);
                    // Passing false to Close discards changes, so the source document is not
                    // rewritten.
                    object False = false;
                    objDoc.Close(ref False);

                    // Reached only on success; if a step above throws, Quit in the finally ends
                    // Word with the document still open.
                    ComObjectCleanUp(objDoc);

                    bReturn = true;
                }
                catch (Exception e)
                {
                    Logger.LogMsg(e.ToString(), Logger.LogLevel.Error);
                }

                finally
                {
                    if (objAppWord != null)
                    {
                        // Missing.Value fills Quit's three optional parameters.
                        objAppWord.Quit(Missing.Value, Missing.Value, Missing.Value);
                        Marshal.FinalReleaseComObject(objAppWord);
                        objAppWord = null;

                    }
                }
            }

            catch (Exception e)
            {
                Logger.LogMsg(e.ToString(), Logger.LogLevel.Error);
            }
            return bReturn;
        }

        /// <summary>
        /// Follows the Word converter's flow for workbooks, with the thread culture switched to
        /// en-US while Excel runs.
        /// </summary>
        static bool ConvertExcelFileToPDF(EdmTaskFileInfo file)
        {
            bool bReturn = false;
            try
            {

                // The current culture is captured first so the finally block can restore it.
                System.Globalization.CultureInfo prevCI = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.CultureInfo newCI = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = newCI;

                Logger.LogMsg("Initialize Excel application", Logger.LogLevel.Info);
                Type objExcel = Type.GetTypeFromProgID("Excel.Application");
                dynamic objAppExcel = Activator.CreateInstance(objExcel);

                objAppExcel.Visible = false;
                try
                {
                    Logger.LogMsg("Open workbook", Logger.LogLevel.Info);
                    string FileToOpen = Path.Combine(file.SourceFolderPath, file.SourceFileName);
                    dynamic objWorkbook = objAppExcel.Workbooks.Open(FileToOpen);

                    Logger.LogMsg("Export workbook as PDF", Logger.LogLevel.Info);
                    // Exporting writes a new file and leaves the workbook file itself unchanged.
                    objWorkbook.ExportAsFixedFormat(0, file.TempOutputFilePath, 0);
                    if (!String.IsNullOrEmpty(file.SecOutputFilePath))
                    {
                        Logger.LogMsg("Export workbook as PDF", Logger.LogLevel.Info);
                        objWorkbook.ExportAsFixedFormat(0, file.TempSecOutputFilePath, 0);
                    }

                    Logger.LogMsg("Close workbook", Logger.LogLevel.Info);
                    // Closing with false discards any changes Excel made while opening the
                    // workbook.
                    objWorkbook.Close(false);

                    ComObjectCleanUp(objWorkbook);

                    bReturn = true;
                }
                catch (Exception e)
                {
                    Logger.LogMsg(e.ToString(), Logger.LogLevel.Error);
                }

                finally
                {
                    if (objAppExcel != null)
                    {
                        Logger.LogMsg("Quit Excel application", Logger.LogLevel.Info);
                        objAppExcel.Quit();
                        Marshal.FinalReleaseComObject(objAppExcel);
                        objAppExcel = null;
                    }

                    // Restores the culture after Excel has quit, so later code on this thread sees
                    // the caller's culture again.
                    System.Threading.Thread.CurrentThread.CurrentCulture = prevCI;
                }
            }
            catch (Exception e)
            {
                Logger.LogMsg(e.ToString(), Logger.LogLevel.Error);
            }
            return bReturn;
        }

        /// <summary>
        /// Converts a presentation. Unlike the other converters, it does not set Visible. It
        /// releases the presentation with a single ReleaseComObject call instead of
        /// ComObjectCleanUp.
        /// </summary>
        static bool ConvertPPFileToPDF(EdmTaskFileInfo file)
        {
            bool bReturn = false;
            try
            {

                Type objPP = Type.GetTypeFromProgID("PowerPoint.Application");
                dynamic objAppPP = Activator.CreateInstance(objPP);

                try
                {
                    Logger.LogMsg("Open presentation", Logger.LogLevel.Info);
                    string FileToOpen = Path.Combine(file.SourceFolderPath, file.SourceFileName);
                    dynamic objPresentation = objAppPP.Presentations.Open(FileToOpen, -1, 0);

                    Logger.LogMsg("Save presentation as pdf", Logger.LogLevel.Info);
                    // The second argument selects the output format and is reused for the
                    // secondary copy.
                    objPresentation.SaveAs(file.TempOutputFilePath, 32);
                    if (!String.IsNullOrEmpty(file.SecOutputFilePath))
                    {
                        Logger.LogMsg("Save presentation as pdf", Logger.LogLevel.Info);
                        objPresentation.SaveAs(file.TempSecOutputFilePath, 32);
                    }
                    Logger.LogMsg("Close presentation", Logger.LogLevel.Info);
                    objPresentation.Close();

                    // Clearing the local after release keeps the wrapper from being used again in
                    // this method.
                    Marshal.ReleaseComObject(objPresentation);
                    objPresentation = null;

                    bReturn = true;
                }
                catch (Exception e)
                {
                    Logger.LogMsg(e.ToString(), Logger.LogLevel.Error);
                }

                finally
                {
                    // The quit message is logged even when there is no application object to quit.
                    Logger.LogMsg("Quit PowerPoint application", Logger.LogLevel.Info);
                    if (objAppPP != null)
                    {
                        objAppPP.Quit();
                        Marshal.FinalReleaseComObject(objAppPP);
                        objAppPP = null;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogMsg(e.ToString(), Logger.LogLevel.Error);
            }
            return bReturn;

        }


        /// <summary>
        /// Releases a COM wrapper after two collect-and-wait rounds. The first round can queue
        /// finalizers that release further wrappers, and the second round collects what those
        /// finalizers freed. FinalReleaseComObject then drops every reference count held by this
        /// wrapper, so the caller must not touch the object afterwards.
        /// </summary>
        private static void ComObjectCleanUp(object o)
        {
            // Perform garbage collection
            GC.Collect();
            GC.WaitForPendingFinalizers();

            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Cleanup the now unused object
            Marshal.FinalReleaseComObject(o);

        }

    }

}

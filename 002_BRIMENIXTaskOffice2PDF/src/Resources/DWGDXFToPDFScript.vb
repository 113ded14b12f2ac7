' Opens a drawing in DraftSight through COM automation and prints the chosen sheets to PDF. It
' prints to the main output path first, then again to the secondary path when one is given. Main
' picks the targets, and Print gathers the sheet names, sets the paper size and prints, closing
' the document afterwards. Log appends timestamped lines to one log for each task instance, and
' each Print call creates its own application object.
Option Strict Off
Imports System
Imports System.Collections.Generic
Imports System.IO
Imports Microsoft.VisualBasic
Imports DraftSight.Interop.dsAutomation

Namespace SolidWorks
    ' The DWG/DXF to PDF task's script. The task fills in the drawing, the output paths, the sheets
    ' and the paper size for each file, then runs Main once; a failed print throws, so the file
    ' counts as failed.
    Public Class TaskAddin
        Private Const LogPath As String = "[TempErrorLogPath]\<TaskInstanceGuid>.log"

        Public Sub Main(ByVal unused As Object)
            Dim source As String = "<SourceFolderPath>\<SourceFileName>"
            Print(source, "[OutputPath]")
            ' The secondary output is optional, and its folder is created before the second print.
            If "[Sec_OutputPath]" <> "" Then
                Directory.CreateDirectory(Path.GetDirectoryName("[Sec_OutputPath]"))
                Print(source, "[Sec_OutputPath]")
            End If
        End Sub

        Private Sub Print(ByVal source As String, ByVal output As String)
            Log("Print " & source & " to " & output)
            Dim allSheets As Boolean = [__DWG_EXPORTALL_SHEET]
            Dim namedSheetsOnly As Boolean = [__DWG_EXPORTSPEC_SHEET]
            Dim namedSheets As New List(Of String)[__DWG_EXPORTSPEC_NAMEDSHEET]

            Dim app As Application = CreateObject("DraftSight.Application")
            Dim doc As Document = app.OpenDocument(source)
            Try
                Dim sheets As New List(Of String)
                ' Named sheets are used only when that option is set and all-sheets is not, so
                ' all-sheets wins if both are set.
                If namedSheetsOnly And Not allSheets Then
                    For Each name As String In namedSheets
                        sheets.Add(name.Trim())
                    Next
                Else
                    For Each sheet As Sheet In doc.GetSheets()
                        sheets.Add(sheet.Name)
                    Next
                End If
                Dim printer As PrintManager = app.GetPrintManager()
                ' Unit 8: millimetres, 11: inches.
                printer.SetPaperSize([__DWG_EXPORT_WIDTH], [__DWG_EXPORT_HEIGHT], [__DWG_EXPORT_UNIT])
                printer.PrintOut(doc, sheets.ToArray(), output)
            Finally
                ' The document is closed even when PrintOut throws, and the exception still
                ' propagates.
                app.CloseDocument(doc)
            End Try
            Log("Printed " & output)
        End Sub

        Private Sub Log(ByVal text As String)
            File.AppendAllText(LogPath, String.Format("[{0:dd.MM.yyyy HH:mm:ss.fff}] Info: {1}{2}", DateTime.Now, text, Environment.NewLine))
        End Sub
    End Class
End Namespace

' Exports a Word, Excel or PowerPoint file to PDF through Office COM automation, first to the main
' output path and then to the secondary path when one is set. For each target, Export picks the
' Office application by file type and opens the file. It calls ExportAsFixedFormat with the chosen
' options, closes the file without saving and quits the application in a Finally block. Each
' Export call starts and quits its own application instance, and Log appends timestamped lines to
' the task instance's log.
Option Strict Off
Imports System
Imports System.IO
Imports Microsoft.VisualBasic

Namespace SolidWorks
    ' The Office to PDF task's script. The task fills in the file, the output paths and the options
    ' for each file, then runs Main once; a failed export throws, so the file counts as failed.
    Public Class TaskAddin
        Private Const LogPath As String = "[TempErrorLogPath]\<TaskInstanceGuid>.log"

        Public Sub Main(ByVal unused As Object)
            Dim source As String = "<SourceFolderPath>\<SourceFileName>"
            Export(source, "[OutputPath]")
            ' The secondary output is optional, and its folder is created before the second
            ' export.
            If "[Sec_OutputPath]" <> "" Then
                Directory.CreateDirectory(Path.GetDirectoryName("[Sec_OutputPath]"))
                Export(source, "[Sec_OutputPath]")
            End If
        End Sub

        Private Sub Export(ByVal source As String, ByVal output As String)
            Log("Export " & source & " to " & output)
            ' Any other file type throws NotSupportedException after the Export line is logged but
            ' before the Exported line.
            Select Case "<FileType>"
                Case "Word"
                    Dim word As Object = CreateObject("Word.Application")
                    word.Visible = False
                    Try
                        Dim doc As Object = word.Documents.Open(source)
                        ' 17: PDF; range 0 the whole document, 3 the pages from start to end.
                        doc.ExportAsFixedFormat(output, 17, False, 0, [__MS_WORD_EXPORT_RANGE ], [__MS_WORD_START_RANGE ], [__MS_WORD_END_RANGE ], 0, [__MS_WORD_DOC_PROP])
                        ' False closes the document without saving changes.
                        doc.Close(False)
                    Finally
                        ' Quit runs even when opening or exporting throws, and the exception still
                        ' reaches the task.
                        word.Quit()
                    End Try
                Case "Excel"
                    Dim excel As Object = CreateObject("Excel.Application")
                    excel.Visible = False
                    Try
                        Dim book As Object = excel.Workbooks.Open(source)
                        ' 0: PDF; the last option ignores the print areas of the sheets.
                        If [__MS_EXCEL_EXPORTALL_PAGE] Then
                            book.ExportAsFixedFormat(0, output, 0, [__MS_EXCEL_DOC_PROP], [__MS_WORD_PRINT_AREA])
                        Else
                            book.ExportAsFixedFormat(0, output, 0, [__MS_EXCEL_DOC_PROP], [__MS_WORD_PRINT_AREA], [__MS_EXCEL_START_RANGE], [__MS_EXCEL_END_RANGE])
                        End If
                        ' False closes the workbook without saving changes.
                        book.Close(False)
                    Finally
                        excel.Quit()
                    End Try
                Case "PowerPoint"
                    Dim powerPoint As Object = CreateObject("PowerPoint.Application")
                    Try
                        ' ReadOnly -1 is true, Untitled 0 and WithWindow 0 is false, so the
                        ' presentation opens without a window; no Visible flag is set for
                        ' PowerPoint.
                        Dim presentation As Object = powerPoint.Presentations.Open(source, -1, 0, 0)
                        ' 2: PDF; range type 1 all slides, 4 the slides of the print range.
                        If [__MS_PPT_EXPORTALL_PAGE] Then
                            presentation.ExportAsFixedFormat(output, 2, 1, 0, 1, 1, 0, Nothing, 1, "", [__MS_PPT_DOC_PROP])
                        Else
                            ' A range from the start slide to the end slide is added to the print
                            ' options and passed as the PrintRange argument.
                            presentation.ExportAsFixedFormat(output, 2, 1, 0, 1, 1, 0, presentation.PrintOptions.Ranges.Add([__MS_PPT_START_RANGE], [__MS_PPT_END_RANGE]), 4, "", [__MS_PPT_DOC_PROP])
                        End If
                        presentation.Close()
                    Finally
                        ' Quit runs even when opening or exporting throws, and the exception still
                        ' propagates.
                        powerPoint.Quit()
                    End Try
                Case Else
                    Throw New NotSupportedException("Not a Word, Excel or PowerPoint file: " & source)
            End Select
            Log("Exported " & output)
        End Sub

        Private Sub Log(ByVal text As String)
            ' Each call opens, appends to and closes the log file, and the file is created on
            ' first use.
            File.AppendAllText(LogPath, String.Format("[{0:dd.MM.yyyy HH:mm:ss.fff}] Info: {1}{2}", DateTime.Now, text, Environment.NewLine))
        End Sub
    End Class
End Namespace

Imports System
Imports System.IO

Namespace SolidWorks
    ' The General task's default script: its Main runs once for each file, with the file's path.
    Public Class TaskAddin
        ' Appends the file's path to GeneralScript.log in the add-in's folder.
        Public Sub Main(ByVal filePath As String)
            Dim folder As String = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SWPDFTaskAddIn")
            Directory.CreateDirectory(folder)
            File.AppendAllText(Path.Combine(folder, "GeneralScript.log"), filePath & Environment.NewLine)
        End Sub
    End Class
End Namespace

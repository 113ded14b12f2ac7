namespace BRIMENIX.Task.Office2PDF.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRIMENIX.Task.Office2PDF.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static byte[] DraftSight_Interop_dsAutomation {
            get {
                object obj = ResourceManager.GetObject("DraftSight_Interop_dsAutomation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на set filename=%1
        ///
        ///on error resume next
        ///Const acSysCmdAccessDenied = 2
        ///Const wdDoNotSaveChanges = 0
        ///Const ForWriting = 2
        ///Const ForAppending = 8
        ///set FSO = CreateObject(&quot;Scripting.FileSystemObject&quot;)
        ///set errLog = fso.OpenTextFile(filename &amp; &quot;.txt&quot;, ForWriting, True)
        ///
        ///Const msoAutomationSecurityForceDisable = 3
        ///Const msoAutomationSecurityLow = 1
        ///Dim Application
        ///set objWord = CreateObject(&quot;Word.Application&quot;)
        ///if Err.Number &lt;&gt; False Then 
        ///ErrLog.WriteLine( &quot;Cannot create Word application. Number error: &quot; &amp; Err.Number &amp; &quot; Description: &quot; &amp; Err.Description)
        ///WScript.Quit(1)
        ///End If
        ///
        ///objWord.DisplayAlerts = msoAutomationSecurityForceDisable
        ///objWord.ScreenUpdating = False
        ///objWord.Visible = Fa [остаток строки не уместился]&quot;;.
        /// </summary>
        internal static string DWGDXFToPDFScript {
            get {
                return ResourceManager.GetString("DWGDXFToPDFScript", resourceCulture);
            }
        }
        
        internal static byte[] EPDMTaskAddin_Cs {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Cs", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_d {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_d", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_e {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_e", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_fr {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_fr", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_gb {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_gb", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_gb1 {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_gb1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_i {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_i", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_j {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_j", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Ko {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Ko", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Pl {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Pl", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Ptb {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Ptb", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Ru {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Ru", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_S {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_S", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Tr {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Tr", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Zhs {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Zhs", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EPDMTaskAddin_Zht {
            get {
                object obj = ResourceManager.GetObject("EPDMTaskAddin_Zht", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на if (instr(Filename, &quot;.txt&quot;) = 0) Then filename = filename &amp; &quot;.txt&quot;
        ///on error resume next
        ///set FSO = CreateObject(&quot;Scripting.FileSystemObject&quot;)
        ///set errLog = fso.OpenTextFile(filename, 8) &apos;For writing
        ///if Err.Number &lt;&gt; False Then 
        ///If err.Number &lt;&gt; 0 Then Err.Clear: Err.Raise -2147221580
        ///End If
        ///errLog.WriteLine Left(Document.FullName, Len(Document.FullName) - 4) &amp; &quot;.PDF|&quot;
        ///Set errLog = Nothing
        ///Set FSO = Nothing
        ///ActiveDocument.ExportAsFixedFormat OutputFileName := Left(Document.FullName, Len(Document.FullName) - 4) &amp; &quot;.PDF&quot;.
        /// </summary>
        internal static string GeneralScript {
            get {
                return ResourceManager.GetString("GeneralScript", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap img_2x {
            get {
                object obj = ResourceManager.GetObject("img_2x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_pencil {
            get {
                object obj = ResourceManager.GetObject("img_pencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на set filename=%1
        ///
        ///on error resume next
        ///Const acSysCmdAccessDenied = 2
        ///Const wdDoNotSaveChanges = 0
        ///Const ForWriting = 2
        ///Const ForAppending = 8
        ///set FSO = CreateObject(&quot;Scripting.FileSystemObject&quot;)
        ///set errLog = fso.OpenTextFile(filename &amp; &quot;.txt&quot;, ForWriting, True)
        ///
        ///Const msoAutomationSecurityForceDisable = 3
        ///Const msoAutomationSecurityLow = 1
        ///Dim Application
        ///set objWord = CreateObject(&quot;Word.Application&quot;)
        ///if Err.Number &lt;&gt; False Then 
        ///ErrLog.WriteLine( &quot;Cannot create Word application. Number error: &quot; &amp; Err.Number &amp; &quot; Description: &quot; &amp; Err.Description)
        ///WScript.Quit(1)
        ///End If
        ///
        ///objWord.DisplayAlerts = msoAutomationSecurityForceDisable
        ///objWord.ScreenUpdating = False
        ///objWord.Visible = Fa [остаток строки не уместился]&quot;;.
        /// </summary>
        internal static string OfficeToPDFScript {
            get {
                return ResourceManager.GetString("OfficeToPDFScript", resourceCulture);
            }
        }
    }
}

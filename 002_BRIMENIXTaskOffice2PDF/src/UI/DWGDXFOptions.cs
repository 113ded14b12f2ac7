/*
 * Provides the DWG/DXF options page of a task setup: LoadData reads stored settings from the task
 * properties into fields and controls, and StoreData writes the control state back under the same
 * keys. Paper size is kept as a unit code, a width and a height, taken either from the selected
 * standard-size entry or from the custom text boxes. The getters hand out the same values that
 * StoreData would save. LoadData must run before StoreData or any size getter, because only
 * LoadData fills the unit and standard-size combo boxes whose selected items those methods cast.
 * The override checkbox handler switches all settings on or off together.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.CoreAPI;
using BRIMENIX.Task.Office2PDF.Util;

#endregion

namespace BRIMENIX.Task.Office2PDF.UI
{
    public class DWGDXFOptions : TaskSetupPage
    {
        #region Class Data

        /// <summary>
        /// Paper size read back by LoadData; AddPrintStandart compares these to each standard entry
        /// to find the one to preselect.
        /// </summary>
        private double custom_size_width=0;
        private double custom_size_height=0;
        private int custom_size_unit=0;

        /// <summary>
        /// Stays true when no stored value exists, so the standard-size radio button is chosen by
        /// default.
        /// </summary>
        bool standart_size = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets Name after InitializeComponent, so this value replaces the "DWGDXFOptions" name the
        /// designer code assigns.
        /// </summary>
        public DWGDXFOptions()
        {
            InitializeComponent();
            this.Name = "DWG\\DXF Options";
        }
        #endregion

        #region Task Accessors
        /// <summary>
        /// Each stored key only replaces its default when present. The method then pushes the
        /// values into the controls, fills both combo boxes and finally applies translated
        /// captions.
        /// </summary>
        internal void LoadData(ref EdmCmd poCmd)
        {
            try
            {
                // Initialize the vault object if it doesn't exist.
                if (m_vault == null)
                    m_vault = (IEdmVault11)poCmd.mpoVault;

                // Obtain the task properties.
                IEdmTaskProperties taskProperties = poCmd.mpoExtra as IEdmTaskProperties;

                // Defaults used when there are no task properties or a key is missing: all sheets,
                // standard size, override off.
                bool override_val = false;
                //default values
                bool radioAllPages_val = true;
                bool specificRadioButton_val = false;
                bool allowUserRadioButton_val = false;
                bool doc_checkBox_val = false;
                bool customButton_val = false;
                string named_sheet_text = "";

                // Determine whether the task scheduler is being run.
                if (taskProperties != null)
                {
                    // If there are stored settings retrieve them from
                    // the task properties and populate the task controls.
                    object oVal = taskProperties.GetValEx("Office2PDF_DWGOverrideSettings");
                    // A value is applied only when it exists and its text is not empty; otherwise
                    // the default above stays.
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        override_val = (bool)oVal;

                    oVal = taskProperties.GetValEx("Office2PDF_DWGAllPage");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        radioAllPages_val = (bool)oVal;

                    oVal = taskProperties.GetValEx("Office2PDF_DWGSpecPage");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        specificRadioButton_val = (bool)oVal;

                    oVal = taskProperties.GetValEx("Office2PDF_DWGAllowUSer");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        allowUserRadioButton_val = (bool)oVal;

                    oVal = taskProperties.GetValEx("Office2PDF_DWGDocProp");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        doc_checkBox_val = (bool)oVal;

                    oVal = taskProperties.GetValEx("Office2PDF_DWGStandartSize");
                    // Writes the field rather than a local because AddPrintStandart reads
                    // standart_size when choosing the preselected entry.
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        standart_size = (bool)oVal;

                    oVal = taskProperties.GetValEx("Office2PDF_DWGCustmSize");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        customButton_val = (bool)oVal;

                    // Width, height and unit are saved as strings by StoreData, so they are read
                    // back by parsing rather than a direct cast. Custom width and height are saved
                    // as typed, so text that is no number loads as 0. The bool flags are saved as
                    // bool values and are cast directly.
                    oVal = taskProperties.GetValEx("Office2PDF_DWGCustmSizeWidth");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        Double.TryParse(oVal.ToString(), out custom_size_width);

                    oVal = taskProperties.GetValEx("Office2PDF_DWGCustmSizeHeight");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        Double.TryParse(oVal.ToString(), out custom_size_height);

                    oVal = taskProperties.GetValEx("Office2PDF_DWGCustmSizeUnit");
                    // StoreData saves the unit code as a string such as "8", which Convert.ToInt32
                    // parses to the int.
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        custom_size_unit = Convert.ToInt32(oVal);


                    oVal = taskProperties.GetValEx("Office2PDF_DWGNamedSheet");
                    if (oVal != null && !String.IsNullOrEmpty(oVal.ToString()))
                        named_sheet_text = (string)oVal;

                }
                else  // Enable all controls for viewing in the task manager.
                {
                    // With no task properties, the override choice is hidden and every setting is
                    // enabled directly. Override stays false, so setting its Checked to false
                    // below raises no CheckedChanged event and these enabled states are kept.
                    override_checkBox.Visible = false;
                    AllowUserRadioButton.Visible = false;

                    PaperSize_groupBox.Enabled = true;
                    Sheet_groupBox.Enabled = true;
                    StandartButton.Enabled = true;
                    CustomButton.Enabled = true;
                    AllowUserRadioButton.Enabled = true;
                    Named_Sheet_text.Enabled = true;
                    radioAllPages.Enabled = true;
                    SpecificRadioButton.Enabled = true;
                    Doc_checkBox.Enabled = true;
                    // Both handlers ignore their arguments, so passing null is enough to sync the
                    // size controls with the radio buttons.
                    CustomButton_CheckedChanged(null, null);
                    StandartButton_CheckedChanged(null, null);

                }

                // Assigning Checked raises CheckedChanged when the value changes, so loading
                // override as true runs override_checkBox_CheckedChanged and enables the groups.
                override_checkBox.Checked = override_val;
                radioAllPages.Checked = radioAllPages_val;
                SpecificRadioButton.Checked = specificRadioButton_val;
                AllowUserRadioButton.Checked = allowUserRadioButton_val;
                Doc_checkBox.Checked = doc_checkBox_val;
                // The text boxes show the loaded numbers even when a standard size is chosen, so
                // switching to Custom starts from the stored size.
                width_text.Text = custom_size_width.ToString();
                Height_text.Text = custom_size_height.ToString();
                Named_Sheet_text.Text = named_sheet_text;
                StandartButton.Checked = standart_size;
                CustomButton.Checked = customButton_val;


                //unit size
                int added_index = Unit_comboBox.Items.Add(new UnitItem(8));
   
                if (custom_size_unit == 8)
                    Unit_comboBox.SelectedIndex = added_index;


                added_index = Unit_comboBox.Items.Add(new UnitItem(11));

                if (custom_size_unit == 11)
                    Unit_comboBox.SelectedIndex = added_index;

                // A stored unit that matches neither code, such as 0 when nothing was saved, falls
                // back to index 1, Inches.
                if (Unit_comboBox.SelectedIndex == -1)
                    Unit_comboBox.SelectedIndex = 1;


                //standart sizes

                AddPrintStandart("ISO A0", 8, 1189, 841);

                AddPrintStandart("ISO A1", 8, 841, 594);

                AddPrintStandart("ISO A2", 8, 594, 420);

                AddPrintStandart("ISO A3", 8, 420, 297);

                AddPrintStandart("ISO A4", 8, 297, 210);

                // inchs

                AddPrintStandart("ARCH E1", 11, 42, 30);

                AddPrintStandart("ARCH E", 11, 48, 36);

                AddPrintStandart("ARCH D", 11, 36, 24);

                AddPrintStandart("ARCH C", 11, 24, 18);

                AddPrintStandart("ANSI E", 11, 44, 34);

                AddPrintStandart("ANSI D", 11, 34, 22);

                AddPrintStandart("ANSI C", 11, 22, 17);

                AddPrintStandart("ANSI B", 11, 17, 11);

                AddPrintStandart("ANSI A", 11, 11, 8.5);



                // With no match, index 1 is picked, which is the second ISO A0 entry, 841 x 1189
                // MM.
                if (standart_size_comboBox.SelectedIndex == -1)
                    standart_size_comboBox.SelectedIndex = 1;

                // A failed lookup is swallowed and the designer captions stay as they are.
                try
                {
                    override_checkBox.Text = TranslationForm.GetString(125, "override current DraftSight settings");
                    Sheet_groupBox.Text = TranslationForm.GetString(126, "Sheets");
                    radioAllPages.Text = TranslationForm.GetString(127, "All Sheets");
                    SpecificRadioButton.Text = TranslationForm.GetString(128, "Named Sheet(s)");
                    AllowUserRadioButton.Text = TranslationForm.GetString(129, "Allow user to change settings");
                    PaperSize_groupBox.Text = TranslationForm.GetString(130, "Paper size");
                    StandartButton.Text = TranslationForm.GetString(131, "Standart");
                    CustomButton.Text = TranslationForm.GetString(132, "Custom");
                    width_label.Text = TranslationForm.GetString(133, "Width:");
                    height_label.Text = TranslationForm.GetString(134, "Height:");
                    unit_label.Text = TranslationForm.GetString(135, "Units:");
                    Doc_checkBox.Text = TranslationForm.GetString(136, "Document Properties");
                }
                catch
                {
                }


            }
            catch (Exception ex)
            {
                // Any failure while loading is logged and not rethrown, so the page can be left
                // partly filled.
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Adds the size in both orientations, width x height and then height x width. For example,
        /// stored unit 8, width 297, height 420 selects the second "ISO A3" entry (297 x 420 MM).
        /// The comparison is exact on doubles, and a later match replaces an earlier one.
        /// </summary>
        private void AddPrintStandart(string name, int unit_index, double width, double height)
        {
           int added_index = standart_size_comboBox.Items.Add(new StandartItem(name, unit_index, width, height));
           if (standart_size && unit_index == custom_size_unit && width==custom_size_width && height==custom_size_height)
               standart_size_comboBox.SelectedIndex = added_index;

           added_index = standart_size_comboBox.Items.Add(new StandartItem(name, unit_index, height, width));
           if (standart_size && unit_index == custom_size_unit && height == custom_size_width && width == custom_size_height)
               standart_size_comboBox.SelectedIndex = added_index;
        }

        /// <summary>
        /// Writes under the same keys that LoadData reads. It writes nothing when the command
        /// carries no task properties.
        /// </summary>
        internal void StoreData(ref EdmCmd poCmd)
        {
            // Initialize the vault object if it has not been set.
            if (m_vault == null)
                m_vault = (IEdmVault11)poCmd.mpoVault;

            // Obtain the task properties.
            IEdmTaskProperties taskProperties = poCmd.mpoExtra as IEdmTaskProperties;

            if (taskProperties == null)
                return;  // Task properties not supported.

            // Store the task control settings in
            // the task properties.

            taskProperties.SetValEx("Office2PDF_DWGOverrideSettings", override_checkBox.Checked);
            taskProperties.SetValEx("Office2PDF_DWGAllPage", radioAllPages.Checked);
            taskProperties.SetValEx("Office2PDF_DWGSpecPage", SpecificRadioButton.Checked);
            taskProperties.SetValEx("Office2PDF_DWGAllowUSer", AllowUserRadioButton.Checked);
            taskProperties.SetValEx("Office2PDF_DWGDocProp", Doc_checkBox.Checked);
            taskProperties.SetValEx("Office2PDF_DWGCustmSize", CustomButton.Checked);
            taskProperties.SetValEx("Office2PDF_DWGStandartSize", StandartButton.Checked);


            // In standard mode the selected entry's numbers are saved as text, so reloading them
            // lets AddPrintStandart find and reselect that same entry.
            if (StandartButton.Checked)
            {
                StandartItem standart_size = (StandartItem)standart_size_comboBox.SelectedItem;

                taskProperties.SetValEx("Office2PDF_DWGCustmSizeUnit", standart_size.unit_index.ToString());
                taskProperties.SetValEx("Office2PDF_DWGCustmSizeHeight", standart_size.height.ToString());
                taskProperties.SetValEx("Office2PDF_DWGCustmSizeWidth", standart_size.width.ToString());
            }
            else
            {
                // In custom mode the text boxes are saved as typed, with no check that they hold
                // numbers.
                UnitItem unit = (UnitItem)Unit_comboBox.SelectedItem;

                taskProperties.SetValEx("Office2PDF_DWGCustmSizeUnit", unit.unit_index.ToString());
                taskProperties.SetValEx("Office2PDF_DWGCustmSizeHeight", Height_text.Text);
                taskProperties.SetValEx("Office2PDF_DWGCustmSizeWidth", width_text.Text);
            }


            // Saved whichever sheet option is chosen, so the text survives switching away from
            // named sheets.
            taskProperties.SetValEx("Office2PDF_DWGNamedSheet", Named_Sheet_text.Text);

        }
        #endregion

        #region Event Handlers



        /// <summary>
        /// Enables the custom width, height and unit inputs only while Custom is chosen. LoadData
        /// and the override handler also call it with null arguments.
        /// </summary>
        private void CustomButton_CheckedChanged(object sender, EventArgs e)
        {
            width_text.Enabled = CustomButton.Checked;
            Height_text.Enabled = CustomButton.Checked;
            Unit_comboBox.Enabled = CustomButton.Checked;
            width_label.Enabled = CustomButton.Checked;
            height_label.Enabled = CustomButton.Checked;
            unit_label.Enabled = CustomButton.Checked;
        }

        /// <summary>
        /// The standard-size list is usable only while the Standard button is checked.
        /// </summary>
        private void StandartButton_CheckedChanged(object sender, EventArgs e)
        {
            standart_size_comboBox.Enabled = StandartButton.Checked;
        }

        /// <summary>
        /// Sets every setting control to the override state, then reruns the size handlers so the
        /// custom inputs and the standard list again follow the chosen size mode.
        /// </summary>
        private void override_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            PaperSize_groupBox.Enabled = override_checkBox.Checked;
            Sheet_groupBox.Enabled = override_checkBox.Checked;
            StandartButton.Enabled = override_checkBox.Checked;
            CustomButton.Enabled = override_checkBox.Checked;
            Doc_checkBox.Enabled = override_checkBox.Checked;
            radioAllPages.Enabled = override_checkBox.Checked;
            SpecificRadioButton.Enabled = override_checkBox.Checked;
            AllowUserRadioButton.Enabled = override_checkBox.Checked;
            Named_Sheet_text.Enabled = override_checkBox.Checked;
            CustomButton_CheckedChanged(null, null);
            StandartButton_CheckedChanged(null, null);


        }

        internal bool getAllPage()
        {
            return radioAllPages.Checked;
        }

        internal bool getSpecPage()
        {
            return SpecificRadioButton.Checked;
        }

        internal string getNamedSheet()
        {
            return Named_Sheet_text.Text;
        }

        /// <summary>
        /// Uses the same source as StoreData: the standard entry's value when Standard is checked,
        /// otherwise the raw text box.
        /// </summary>
        internal string getcustom_size_width()
        {
            if (StandartButton.Checked)
            {
                StandartItem standart_size = (StandartItem)standart_size_comboBox.SelectedItem;

                return standart_size.width.ToString();
            }

            return width_text.Text;
        }

        internal string getcustom_size_height()
        {
            if (StandartButton.Checked)
            {
                StandartItem standart_size = (StandartItem)standart_size_comboBox.SelectedItem;

                return standart_size.height.ToString();
            }

            return Height_text.Text;
        }

        /// <summary>
        /// Returns the unit code as text, "8" or "11" for the units listed here.
        /// </summary>
        internal string getcustom_size_unit()
        {
            if (StandartButton.Checked)
            {
                StandartItem standart_size = (StandartItem)standart_size_comboBox.SelectedItem;

                return standart_size.unit_index.ToString();
            }

            UnitItem unit = (UnitItem)Unit_comboBox.SelectedItem;
            return unit.unit_index.ToString();
        }

        private void DWGDXFOptions_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base page release its
        /// controls.
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioAllPages;
        private System.Windows.Forms.CheckBox override_checkBox;
        private CheckBox Doc_checkBox;
        private RadioButton SpecificRadioButton;
        private RadioButton AllowUserRadioButton;
        private TextBox Named_Sheet_text;
        private GroupBox Sheet_groupBox;
        private GroupBox PaperSize_groupBox;
        private TextBox width_text;
        private Label width_label;
        private ComboBox standart_size_comboBox;
        private RadioButton CustomButton;
        private RadioButton StandartButton;
        private ComboBox Unit_comboBox;
        private Label unit_label;
        private TextBox Height_text;
        private Label height_label;

        /// <summary>
        /// Creates the controls. The override checkbox is enabled and its handler is wired; the
        /// sheet and paper-size groups, the document checkbox and the three sheet radio buttons
        /// start disabled. Each group box holds its own radio buttons, so those radio buttons only
        /// exclude others in the same group.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioAllPages = new System.Windows.Forms.RadioButton();
            this.override_checkBox = new System.Windows.Forms.CheckBox();
            this.Doc_checkBox = new System.Windows.Forms.CheckBox();
            this.SpecificRadioButton = new System.Windows.Forms.RadioButton();
            this.AllowUserRadioButton = new System.Windows.Forms.RadioButton();
            this.Named_Sheet_text = new System.Windows.Forms.TextBox();
            this.Sheet_groupBox = new System.Windows.Forms.GroupBox();
            this.PaperSize_groupBox = new System.Windows.Forms.GroupBox();
            this.Unit_comboBox = new System.Windows.Forms.ComboBox();
            this.unit_label = new System.Windows.Forms.Label();
            this.Height_text = new System.Windows.Forms.TextBox();
            this.height_label = new System.Windows.Forms.Label();
            this.width_text = new System.Windows.Forms.TextBox();
            this.width_label = new System.Windows.Forms.Label();
            this.standart_size_comboBox = new System.Windows.Forms.ComboBox();
            this.CustomButton = new System.Windows.Forms.RadioButton();
            this.StandartButton = new System.Windows.Forms.RadioButton();
            this.Sheet_groupBox.SuspendLayout();
            this.PaperSize_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioAllPages
            // 
            this.radioAllPages.AutoSize = true;
            this.radioAllPages.Enabled = false;
            this.radioAllPages.Location = new System.Drawing.Point(6, 22);
            this.radioAllPages.Name = "radioAllPages";
            this.radioAllPages.Size = new System.Drawing.Size(76, 19);
            this.radioAllPages.TabIndex = 18;
            this.radioAllPages.TabStop = true;
            this.radioAllPages.Text = "All Sheets";
            this.radioAllPages.UseVisualStyleBackColor = true;
            // 
            // override_checkBox
            // 
            this.override_checkBox.AutoSize = true;
            this.override_checkBox.Location = new System.Drawing.Point(13, 15);
            this.override_checkBox.Name = "override_checkBox";
            this.override_checkBox.Size = new System.Drawing.Size(212, 19);
            this.override_checkBox.TabIndex = 16;
            this.override_checkBox.Text = "Override current DraftSight settings";
            this.override_checkBox.UseVisualStyleBackColor = true;
            this.override_checkBox.CheckedChanged += new System.EventHandler(this.override_checkBox_CheckedChanged);
            // 
            // Doc_checkBox
            // 
            this.Doc_checkBox.AutoSize = true;
            this.Doc_checkBox.Enabled = false;
            this.Doc_checkBox.Location = new System.Drawing.Point(13, 321);
            this.Doc_checkBox.Name = "Doc_checkBox";
            this.Doc_checkBox.Size = new System.Drawing.Size(138, 19);
            this.Doc_checkBox.TabIndex = 17;
            this.Doc_checkBox.Text = "Document Properties";
            this.Doc_checkBox.UseVisualStyleBackColor = true;
            // 
            // SpecificRadioButton
            // 
            this.SpecificRadioButton.AutoSize = true;
            this.SpecificRadioButton.Enabled = false;
            this.SpecificRadioButton.Location = new System.Drawing.Point(6, 47);
            this.SpecificRadioButton.Name = "SpecificRadioButton";
            this.SpecificRadioButton.Size = new System.Drawing.Size(109, 19);
            this.SpecificRadioButton.TabIndex = 20;
            this.SpecificRadioButton.TabStop = true;
            this.SpecificRadioButton.Text = "Named Sheet(s)";
            this.SpecificRadioButton.UseVisualStyleBackColor = true;
            // 
            // AllowUserRadioButton
            // 
            this.AllowUserRadioButton.AutoSize = true;
            this.AllowUserRadioButton.Enabled = false;
            this.AllowUserRadioButton.Location = new System.Drawing.Point(6, 72);
            this.AllowUserRadioButton.Name = "AllowUserRadioButton";
            this.AllowUserRadioButton.Size = new System.Drawing.Size(180, 19);
            this.AllowUserRadioButton.TabIndex = 19;
            this.AllowUserRadioButton.TabStop = true;
            this.AllowUserRadioButton.Text = "Allow user to change settings";
            this.AllowUserRadioButton.UseVisualStyleBackColor = true;
            // 
            // Named_Sheet_text
            // 
            this.Named_Sheet_text.Location = new System.Drawing.Point(135, 43);
            this.Named_Sheet_text.Name = "Named_Sheet_text";
            this.Named_Sheet_text.Size = new System.Drawing.Size(390, 23);
            this.Named_Sheet_text.TabIndex = 22;
            // 
            // Sheet_groupBox
            // 
            this.Sheet_groupBox.Controls.Add(this.SpecificRadioButton);
            this.Sheet_groupBox.Controls.Add(this.Named_Sheet_text);
            this.Sheet_groupBox.Controls.Add(this.AllowUserRadioButton);
            this.Sheet_groupBox.Controls.Add(this.radioAllPages);
            this.Sheet_groupBox.Enabled = false;
            this.Sheet_groupBox.Location = new System.Drawing.Point(13, 40);
            this.Sheet_groupBox.Name = "Sheet_groupBox";
            this.Sheet_groupBox.Size = new System.Drawing.Size(618, 105);
            this.Sheet_groupBox.TabIndex = 23;
            this.Sheet_groupBox.TabStop = false;
            this.Sheet_groupBox.Text = "Sheets";
            // 
            // PaperSize_groupBox
            // 
            this.PaperSize_groupBox.Controls.Add(this.Unit_comboBox);
            this.PaperSize_groupBox.Controls.Add(this.unit_label);
            this.PaperSize_groupBox.Controls.Add(this.Height_text);
            this.PaperSize_groupBox.Controls.Add(this.height_label);
            this.PaperSize_groupBox.Controls.Add(this.width_text);
            this.PaperSize_groupBox.Controls.Add(this.width_label);
            this.PaperSize_groupBox.Controls.Add(this.standart_size_comboBox);
            this.PaperSize_groupBox.Controls.Add(this.CustomButton);
            this.PaperSize_groupBox.Controls.Add(this.StandartButton);
            this.PaperSize_groupBox.Enabled = false;
            this.PaperSize_groupBox.Location = new System.Drawing.Point(13, 151);
            this.PaperSize_groupBox.Name = "PaperSize_groupBox";
            this.PaperSize_groupBox.Size = new System.Drawing.Size(618, 164);
            this.PaperSize_groupBox.TabIndex = 24;
            this.PaperSize_groupBox.TabStop = false;
            this.PaperSize_groupBox.Text = "Paper size";
            // 
            // Unit_comboBox
            // 
            this.Unit_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Unit_comboBox.FormattingEnabled = true;
            this.Unit_comboBox.Location = new System.Drawing.Point(65, 120);
            this.Unit_comboBox.Name = "Unit_comboBox";
            this.Unit_comboBox.Size = new System.Drawing.Size(121, 23);
            this.Unit_comboBox.TabIndex = 8;
            // 
            // unit_label
            // 
            this.unit_label.AutoSize = true;
            this.unit_label.Location = new System.Drawing.Point(17, 128);
            this.unit_label.Name = "unit_label";
            this.unit_label.Size = new System.Drawing.Size(37, 15);
            this.unit_label.TabIndex = 7;
            this.unit_label.Text = "Units:";
            // 
            // Height_text
            // 
            this.Height_text.Location = new System.Drawing.Point(226, 89);
            this.Height_text.Name = "Height_text";
            this.Height_text.Size = new System.Drawing.Size(94, 23);
            this.Height_text.TabIndex = 6;
            // 
            // height_label
            // 
            this.height_label.AutoSize = true;
            this.height_label.Location = new System.Drawing.Point(174, 97);
            this.height_label.Name = "height_label";
            this.height_label.Size = new System.Drawing.Size(46, 15);
            this.height_label.TabIndex = 5;
            this.height_label.Text = "Height:";
            // 
            // width_text
            // 
            this.width_text.Location = new System.Drawing.Point(65, 89);
            this.width_text.Name = "width_text";
            this.width_text.Size = new System.Drawing.Size(94, 23);
            this.width_text.TabIndex = 4;
            // 
            // width_label
            // 
            this.width_label.AutoSize = true;
            this.width_label.Location = new System.Drawing.Point(17, 97);
            this.width_label.Name = "width_label";
            this.width_label.Size = new System.Drawing.Size(42, 15);
            this.width_label.TabIndex = 3;
            this.width_label.Text = "Width:";
            // 
            // standart_size_comboBox
            // 
            this.standart_size_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.standart_size_comboBox.FormattingEnabled = true;
            this.standart_size_comboBox.Location = new System.Drawing.Point(17, 47);
            this.standart_size_comboBox.Name = "standart_size_comboBox";
            this.standart_size_comboBox.Size = new System.Drawing.Size(329, 23);
            this.standart_size_comboBox.TabIndex = 2;
            // 
            // CustomButton
            // 
            this.CustomButton.AutoSize = true;
            this.CustomButton.Location = new System.Drawing.Point(6, 71);
            this.CustomButton.Name = "CustomButton";
            this.CustomButton.Size = new System.Drawing.Size(67, 19);
            this.CustomButton.TabIndex = 1;
            this.CustomButton.TabStop = true;
            this.CustomButton.Text = "Custom";
            this.CustomButton.UseVisualStyleBackColor = true;
            this.CustomButton.CheckedChanged += new System.EventHandler(this.CustomButton_CheckedChanged);
            // 
            // StandartButton
            // 
            this.StandartButton.AutoSize = true;
            this.StandartButton.Location = new System.Drawing.Point(6, 22);
            this.StandartButton.Name = "StandartButton";
            this.StandartButton.Size = new System.Drawing.Size(72, 19);
            this.StandartButton.TabIndex = 0;
            this.StandartButton.TabStop = true;
            this.StandartButton.Text = "Standard";
            this.StandartButton.UseVisualStyleBackColor = true;
            this.StandartButton.CheckedChanged += new System.EventHandler(this.StandartButton_CheckedChanged);
            // 
            // DWGDXFOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PaperSize_groupBox);
            this.Controls.Add(this.Sheet_groupBox);
            this.Controls.Add(this.override_checkBox);
            this.Controls.Add(this.Doc_checkBox);
            this.Name = "DWGDXFOptions";
            this.Size = new System.Drawing.Size(649, 366);
            this.Load += new System.EventHandler(this.DWGDXFOptions_Load);
            this.Sheet_groupBox.ResumeLayout(false);
            this.Sheet_groupBox.PerformLayout();
            this.PaperSize_groupBox.ResumeLayout(false);
            this.PaperSize_groupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}

namespace BRIMENIX.Task.Office2PDF.CoreAPI
{
    /// <summary>
    /// Item shown in the unit combo box. The combo box displays ToString, and StoreData reads
    /// unit_index back from the selected item.
    /// </summary>
    public class UnitItem
    {
        public int unit_index;


        public UnitItem(int unit_index)
        {
            this.unit_index = unit_index;
        }

        /// <summary>
        /// Maps code 8 to "Millimeters" and 11 to "Inches"; any other code shows as an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            
                string tmp = "";

                switch (unit_index)
                {
                    case 8:

                        tmp = "Millimeters";
                        break;
                    case 11:

                        tmp = "Inches";
                        break;
                }

                return tmp ;
        }
    }

    /// <summary>
    /// One orientation of a named paper size, shown in the standard-size combo box and read back
    /// through its public fields.
    /// </summary>
    public class StandartItem
    {
        public int unit_index;
        public double width;
        public double height;
        public string name;


        public StandartItem(string name, int unit_index, double width, double height)
        {
            this.unit_index = unit_index;
            this.width = width;
            this.height = height;
            this.name = name;
        }

        /// <summary>
        /// Builds a label such as "ISO A4 (297 x 210 MM)". A unit code other than 8 or 11 gets no
        /// unit text.
        /// </summary>
        public override string ToString()
        {

            string tmp = name + " (" + width.ToString() + " x " + height.ToString();

            switch (unit_index)
            {
                case 8:

                    tmp += " MM";
                    break;
                case 11:

                    tmp += " Inches";
                    break;
            }

            return tmp + ")";
        }
    }

}

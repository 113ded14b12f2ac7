/*
 * Holds the Word-to-PDF page options for a task: which pages to convert, whether the user may
 * change the page settings, and whether document properties are included. LoadData fills the
 * controls from the task properties, using defaults for any value that is missing, and then puts
 * translated text on the labels. StoreData writes the control state back under the same keys. The
 * getters read the same controls, so whatever LoadData or the user last set is what callers get.
 * The key names and value types in LoadData and StoreData must stay matched.
 */
namespace BRIMENIX.Task.Office2PDF.UI
{
    using System;

    /// <summary>
    /// Defines the <see cref="WordOptions" />
    /// </summary>
    public partial class WordOptions : TaskSetupPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WordOptions"/> class.
        /// </summary>
        public WordOptions()
        {
            // This must run before LoadData or any getter, because they all use the controls that
            // InitializeComponent creates.
            InitializeComponent();
        }

        /// <summary>
        /// The LoadData
        /// </summary>
        /// <param name="mpoExtra">The mpoExtra<see cref="EPDM.Interop.epdm.IEdmTaskProperties"/></param>
        internal void LoadData(ref EPDM.Interop.epdm.IEdmTaskProperties mpoExtra)
        {
            try
            {
                // These defaults apply when mpoExtra is null or a key is missing or empty: all
                // pages, a range of 1 to 1, and every other option off.
                bool bMSWordAllPage = true;
                bool bMSWordSpecPage = false;
                bool bMSWordAllowUSer = false;
                bool bMSWordDocProp = false;
                int iMSWordSpecPageStart = 1;
                int iMSWordSpecPageEnd = 1;

                if (mpoExtra != null)
                {
                    object oMSWordAllPage = mpoExtra.GetValEx("Office2PDF_MSWordAllPage");
                    // An empty ToString counts as absent. A non-empty value is unboxed straight to
                    // bool, so a value of any other type throws InvalidCastException. The outer
                    // catch logs that exception, and no control after that point gets its value.
                    if (oMSWordAllPage != null && !string.IsNullOrEmpty(oMSWordAllPage.ToString()))
                    {
                        bMSWordAllPage = (bool)oMSWordAllPage;
                    }
                    object oMSWordSpecPage = mpoExtra.GetValEx("Office2PDF_MSWordSpecPage");
                    if (oMSWordSpecPage != null && !string.IsNullOrEmpty(oMSWordSpecPage.ToString()))
                    {
                        bMSWordSpecPage = (bool)oMSWordSpecPage;
                    }
                    object oMSWordAllowUSer = mpoExtra.GetValEx("Office2PDF_MSWordAllowUSer");
                    if (oMSWordAllowUSer != null && !string.IsNullOrEmpty(oMSWordAllowUSer.ToString()))
                    {
                        bMSWordAllowUSer = (bool)oMSWordAllowUSer;
                    }
                    object oMSWordDocProp = mpoExtra.GetValEx("Office2PDF_MSWordDocProp");
                    if (oMSWordDocProp != null && !string.IsNullOrEmpty(oMSWordDocProp.ToString()))
                    {
                        bMSWordDocProp = (bool)oMSWordDocProp;
                    }
                    // Page numbers go through Convert.ToInt32 because StoreData saves them as
                    // strings, for example "5" for a control value of 5.
                    object oMSWordSpecPageStart = mpoExtra.GetValEx("Office2PDF_MSWordSpecPageStart");
                    if (oMSWordSpecPageStart != null && !string.IsNullOrEmpty(oMSWordSpecPageStart.ToString()))
                    {
                        iMSWordSpecPageStart = Convert.ToInt32(oMSWordSpecPageStart);
                    }
                    object oMSWordSpecPageEnd = mpoExtra.GetValEx("Office2PDF_MSWordSpecPageEnd");
                    if (oMSWordSpecPageEnd != null && !string.IsNullOrEmpty(oMSWordSpecPageEnd.ToString()))
                    {
                        iMSWordSpecPageEnd = Convert.ToInt32(oMSWordSpecPageEnd);
                    }
                }
                else
                {
                    // Without a property store the user-choice option is hidden and the other
                    // options stay editable.
                    AllowUserRadioButton.Visible = false;
                    radioAllPages.Enabled = true;
                    SpecificRadioButton.Enabled = true;
                    Doc_checkBox.Enabled = true;
                    WordSpecPageEndUPDown.Enabled = true;
                    WordSpecPageStartUPDown.Enabled = true;
                }

                // Setting Checked to true clears the sibling radio buttons, so the last true
                // assignment wins. With the defaults only radioAllPages ends up checked.
                radioAllPages.Checked = bMSWordAllPage;
                SpecificRadioButton.Checked = bMSWordSpecPage;
                // Assigning a value outside the control's 1 to 1000 range throws
                // ArgumentOutOfRangeException, and the outer catch handles it. Nothing here checks
                // that start is not greater than end.
                WordSpecPageEndUPDown.Value = iMSWordSpecPageEnd;
                WordSpecPageStartUPDown.Value = iMSWordSpecPageStart;
                AllowUserRadioButton.Checked = bMSWordAllowUSer;
                Doc_checkBox.Checked = bMSWordDocProp;

                // An exception from the translation lookup is swallowed. The labels keep their
                // designer text, and the values loaded above are kept.
                try
                {
                    PageSelLabel.Text = UI.TranslationForm.GetString(51, "Page Selection");
                    radioAllPages.Text = UI.TranslationForm.GetString(52, "All Pages");
                    Tolabel.Text = UI.TranslationForm.GetString(53, "To:");
                    SpecificRadioButton.Text = UI.TranslationForm.GetString(54, "Page(s) From:");
                    AllowUserRadioButton.Text = UI.TranslationForm.GetString(55, "Allow user to change the page settings");
                    Doc_checkBox.Text = UI.TranslationForm.GetString(56, "Document Properties");
                }
                catch
                { }
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, so the caller gets whatever controls
                // were filled before the failure.
                Util.Logger.LogMsg(ex.ToString(), BRIMENIX.Task.Office2PDF.Util.Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// The StoreData
        /// </summary>
        /// <param name="mpoExtra">The mpoExtra<see cref="EPDM.Interop.epdm.IEdmTaskProperties"/></param>
        internal void StoreData(EPDM.Interop.epdm.IEdmTaskProperties mpoExtra)
        {
            // Without a property store nothing is saved, which matches LoadData leaving the
            // controls at their defaults.
            if (mpoExtra == null)
                return;

            // Booleans are stored as bool and page numbers as strings. LoadData unboxes the first
            // kind and converts the second, so changing a type here breaks loading.
            mpoExtra.SetValEx("Office2PDF_MSWordAllPage", radioAllPages.Checked);
            mpoExtra.SetValEx("Office2PDF_MSWordSpecPage", SpecificRadioButton.Checked);
            mpoExtra.SetValEx("Office2PDF_MSWordAllowUSer", AllowUserRadioButton.Checked);
            mpoExtra.SetValEx("Office2PDF_MSWordDocProp", Doc_checkBox.Checked);
            mpoExtra.SetValEx("Office2PDF_MSWordSpecPageStart", WordSpecPageStartUPDown.Value.ToString());
            mpoExtra.SetValEx("Office2PDF_MSWordSpecPageEnd", WordSpecPageEndUPDown.Value.ToString());
        }

        /// <summary>
        /// The getDocProp
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        internal bool getDocProp()
        {
            // Gives the same result as Doc_checkBox.Checked.
            if (Doc_checkBox.Checked)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The getstartRange
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        internal int getstartRange()
        {
            // The designer limits the value to 1 through 1000. It is not compared with
            // getendRange, so a caller can receive a start that is greater than the end.
            return Convert.ToInt32(WordSpecPageStartUPDown.Value);
        }

        /// <summary>
        /// The getendRange
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        internal int getendRange()
        {
            return Convert.ToInt32(WordSpecPageEndUPDown.Value);
        }

        /// <summary>
        /// The GetAllPage
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        internal bool GetAllPage()
        {
            // True only when the all-pages option is selected; the specific-range and user-choice
            // options make it false.
            if (radioAllPages.Checked)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The GetSpecPage
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        internal bool GetSpecPage()
        {
            // Callers should read the getstartRange and getendRange values only when this returns
            // true.
            if (SpecificRadioButton.Checked)
                return true;
            else
                return false;
        }
    }
}

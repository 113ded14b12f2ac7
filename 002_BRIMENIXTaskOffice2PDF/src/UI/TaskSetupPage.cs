using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Base of every setup page: a translated user control holding the vault it was loaded from.
    /// </summary>
    public class TaskSetupPage : TranslationForm
    {
        protected IEdmVault11 m_vault = null;
    }
}

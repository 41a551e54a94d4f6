namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// A page of a PropertySheet wizard.
    /// </summary>
    public interface IPropertyPage
    {
        PropertySheet ParentSheet { get; set; }

        string SheetTitle { get; }

        bool OnSetActive();

        bool OnWizardBack();

        bool OnWizardNext();

        bool OnWizardFinish();

        bool IsPageEnabled();
    }
}

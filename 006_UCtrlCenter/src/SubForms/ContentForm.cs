namespace UCtrlCenter.SubForms
{
    /// <summary>
    /// Identifies which sub-form is shown in the content area.
    /// </summary>
    public enum ContentForm
    {
        AdminSettings,
        Contact,
        SYRETIANews,
        Updates,
        Products
    }
}

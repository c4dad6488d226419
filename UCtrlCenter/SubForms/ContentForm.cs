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
        Products,
        // The start that looks for updates (TeldaVel): the updates page. Last, so that the tray's
        // numbers 1-4 keep their pages.
        Search
    }
}

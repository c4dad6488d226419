/*
 * Groups an administrator's console options and credentials into one serializable object whose two
 * parts exist from construction on.
 */
namespace UShared.Objects
{
    [System.Serializable]
    public class Administrator
    {
        /// <summary>
        /// Both nested objects are created here, and the properties have no setter, so callers
        /// change their values in place and never find either part null.
        /// </summary>
        public Administrator()
        {
            ConsoleSettings = new AdminConsoleSettings();
            Credentials = new AdminCredentials();
        }

        public AdminConsoleSettings ConsoleSettings { get; }
        public AdminCredentials Credentials { get; }

        [System.Serializable]
        public class AdminConsoleSettings
        {
            public bool CheckboxActivate { get; set; }
            public bool CheckboxTab01 { get; set; }
            public bool CheckboxTab02 { get; set; }
            public bool CheckboxTab03 { get; set; }
            public bool CheckboxTab04 { get; set; }
            public string TextboxServerPath { get; set; }
        }

        [System.Serializable]
        public class AdminCredentials
        {
            public string CompanyID { get; set; }
            public string EmailAddress { get; set; }
            public string Locked { get; set; }
            public string LoginName { get; set; }
            public string Password { get; set; }
            public string Token { get; set; }
            public string UserID { get; set; }
        }
    }
}

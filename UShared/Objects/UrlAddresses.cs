using System;
using System.Xml;

namespace UShared.Objects
{
    /// <summary>
    /// The web addresses of Profiles\SYRETIAAddresses.xml:
    /// &lt;SYRETIAAddresses&gt;&lt;SYRETIAHome&gt;http://...&lt;/SYRETIAHome&gt;&lt;/SYRETIAAddresses&gt;.
    /// Built from null, or from a file without them, it has no addresses.
    /// </summary>
    public class UrlAddresses
    {
        public UrlAddresses(XmlDocument addressDocument)
        {
            var home = addressDocument?.SelectSingleNode("/SYRETIAAddresses/SYRETIAHome")?.InnerText.Trim();
            if (Uri.TryCreate(home, UriKind.Absolute, out var homeUri))
                SYRETIAHome = homeUri;
        }

        public Uri SYRETIAHome { get; }
    }
}

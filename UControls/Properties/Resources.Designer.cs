using System.Drawing;

namespace UControls.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap Black_Cross_16
        {
            get
            {
                object obj = ResourceManager.GetObject("Black_Cross_16", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap BlueBox_24
        {
            get
            {
                object obj = ResourceManager.GetObject("BlueBox_24", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap BlueBox_Dis_24
        {
            get
            {
                object obj = ResourceManager.GetObject("BlueBox_Dis_24", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap Folder_11
        {
            get
            {
                object obj = ResourceManager.GetObject("Folder_11", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap NodeClear_22
        {
            get
            {
                object obj = ResourceManager.GetObject("NodeClear_22", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap WriteDefault_22
        {
            get
            {
                object obj = ResourceManager.GetObject("WriteDefault_22", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
    }
}

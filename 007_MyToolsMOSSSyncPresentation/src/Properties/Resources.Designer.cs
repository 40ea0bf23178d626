namespace My.Tools.MOSSSync.Presentation.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("My.Tools.MOSSSync.Presentation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        private static System.Drawing.Bitmap GetBitmap(string name) {
            return ((System.Drawing.Bitmap)(ResourceManager.GetObject(name, resourceCulture)));
        }

        internal static System.Drawing.Bitmap BottomBarBackground { get { return GetBitmap("BottomBarBackground"); } }

        internal static System.Drawing.Bitmap BtnDifferences1 { get { return GetBitmap("BtnDifferences1"); } }

        internal static System.Drawing.Bitmap BtnTransfer2 { get { return GetBitmap("BtnTransfer2"); } }

        internal static System.Drawing.Bitmap ICXDDOC { get { return GetBitmap("ICXDDOC"); } }

        internal static System.Drawing.Bitmap itann { get { return GetBitmap("itann"); } }

        internal static System.Drawing.Bitmap itevent { get { return GetBitmap("itevent"); } }

        internal static System.Drawing.Bitmap itgen { get { return GetBitmap("itgen"); } }

        internal static System.Drawing.Bitmap itdl { get { return GetBitmap("itdl"); } }

        internal static System.Drawing.Bitmap itlink { get { return GetBitmap("itlink"); } }

        internal static System.Drawing.Bitmap itdisc { get { return GetBitmap("itdisc"); } }

        internal static System.Drawing.Bitmap ittask { get { return GetBitmap("ittask"); } }

        internal static System.Drawing.Bitmap bullet { get { return GetBitmap("bullet"); } }
    }
}

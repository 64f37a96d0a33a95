namespace Converter.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Converter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ProgramHáttér_v02
        {
            get
            {
                object obj = ResourceManager.GetObject("ProgramHáttér_v02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] normal_invoice_template
        {
            get
            {
                object obj = ResourceManager.GetObject("normal_invoice_template", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] empty_invoice_template
        {
            get
            {
                object obj = ResourceManager.GetObject("empty_invoice_template", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}

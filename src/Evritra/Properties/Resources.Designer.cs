namespace Evritra.Properties
{
    /// <summary>
    /// Strongly typed access to the bitmaps of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evritra.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap statick_animation_resize
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("statick_animation_resize"); }
        }

        internal static global::System.Drawing.Bitmap Setup_Hover
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Setup_Hover"); }
        }

        internal static global::System.Drawing.Bitmap Setup_Normal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Setup_Normal"); }
        }

        internal static global::System.Drawing.Bitmap HelperHover
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HelperHover"); }
        }

        internal static global::System.Drawing.Bitmap Helper
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Helper"); }
        }
    }
}

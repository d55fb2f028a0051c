namespace DorroVik
{
    /// <summary>
    /// The installer's resources: the licence text (RTF) that the licence page shows.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("DorroVik.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string LICENSE
        {
            get { return ResourceManager.GetString("LICENSE"); }
        }
    }
}

namespace TSkeys.My
{
    /// <summary>
    /// Hands out the program's one MyApplication, as the Visual Basic application framework does.
    /// </summary>
    internal static class MyProject
    {
        // Fields
        private static readonly MyApplication MyApplicationInstance = new MyApplication();

        // Properties
        internal static MyApplication Application
        {
            get
            {
                return MyProject.MyApplicationInstance;
            }
        }
    }

}

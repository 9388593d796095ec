using System;
using System.IO;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Holds the license state and the environment of the application. GetInstance creates the
    /// object on the first call and returns the same one afterwards.
    /// </summary>
    public class AppPrimaryCurrentContext
    {
        static AppPrimaryCurrentContext singleInstance;

        private string primaryA;

        private string primaryBType;

        private string workingFolder;

        private AppPrimaryCurrentContext()
        {
            this.primaryA = string.Empty;
            this.primaryBType = string.Empty;
            this.workingFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OverlayingAndClickThroughWindows");
        }

        /// <summary>
        /// Returns the single instance, creating it on the first call.
        /// </summary>
        public static AppPrimaryCurrentContext GetInstance()
        {
            if (singleInstance == null)
            {
                singleInstance = new AppPrimaryCurrentContext();
            }

            return singleInstance;
        }

        /// <summary>
        /// The licensed user. Empty while the application is not registered.
        /// </summary>
        public string PrimaryA
        {
            get
            {
                return this.primaryA;
            }
        }

        /// <summary>
        /// The license type shown in the title bar of a registered application. Empty while the
        /// application is not registered.
        /// </summary>
        public string PrimaryBType
        {
            get
            {
                return this.primaryBType;
            }
        }

        /// <summary>
        /// The folder of the settings file, under the user's application-data folder. It is created
        /// when missing.
        /// </summary>
        public string WorkingFolder
        {
            get
            {
                Directory.CreateDirectory(this.workingFolder);
                return this.workingFolder;
            }
        }
    }
}

using System;
using System.Text;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Holds the run-time state of the application. GetInstance creates the object on the first
    /// call and returns the same one afterwards.
    /// </summary>
    public partial class AppCurrentContext
    {
        static AppCurrentContext singleInstance;

        private string activeLicenseKey;

        private int rotateImageBy;

        private StringBuilder errorLog;

        private AppCurrentContext()
        {
            this.activeLicenseKey = string.Empty;
            this.rotateImageBy = 5;
            this.errorLog = new StringBuilder();
        }

        /// <summary>
        /// Returns the single instance, creating it on the first call.
        /// </summary>
        public static AppCurrentContext GetInstance()
        {
            if (singleInstance == null)
            {
                singleInstance = new AppCurrentContext();
            }

            return singleInstance;
        }

        /// <summary>
        /// The license key in use. Empty while the application is not registered.
        /// </summary>
        public string ActiveLicenseKey
        {
            get
            {
                return this.activeLicenseKey;
            }
        }

        /// <summary>
        /// The angle, in degrees, by which a Shift and click rotates an image.
        /// </summary>
        public int RotateImageBy
        {
            get
            {
                return this.rotateImageBy;
            }
            set
            {
                this.rotateImageBy = value;
            }
        }

        /// <summary>
        /// Every error logged during this session.
        /// </summary>
        public StringBuilder ErrorLog
        {
            get
            {
                return this.errorLog;
            }
        }

        /// <summary>
        /// Appends the time, message and stack trace of the exception to ErrorLog. Never throws.
        /// </summary>
        public void LogError(Exception ex)
        {
            try
            {
                this.errorLog.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex.Message);
                this.errorLog.AppendLine(ex.StackTrace);
            }
            catch
            {
            }
        }
    }
}

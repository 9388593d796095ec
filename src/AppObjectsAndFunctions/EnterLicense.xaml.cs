using System;
using System.Diagnostics;
using System.Windows;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// The registration window: the purchase page link, a license key field, Register and Cancel.
    /// The key is asked of the license server; the window never registers the application itself.
    /// </summary>
    public partial class EnterLicense : Window
    {
        private Window parentWindow;

        private AppError error;

        /// <summary>
        /// Creates the window for the given main window. The caller sets Owner and calls ShowDialog.
        /// </summary>
        public EnterLicense(Window parentWindow)
        {
            InitializeComponent();
            this.parentWindow = parentWindow;
            if (AppPrimaryDefs.ICON != null)
            {
                this.Icon = AppPrimaryDefs.ICON;
            }
            this.runPurchasePage.Text = AppPrimaryDefs.PURCHASE_PAGE;
        }

        /// <summary>
        /// The main window of the application.
        /// </summary>
        public Window ParentWindow
        {
            get
            {
                return this.parentWindow;
            }
            set
            {
                this.parentWindow = value;
            }
        }

        private void linkPurchasePage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(AppPrimaryDefs.PURCHASE_PAGE);
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            string licenseKey = this.txtLicenseKey.Text.Trim();
            if (licenseKey.Length == 0)
            {
                this.error = new AppError("No license key", AppPrimaryDefs.ERROR_TYPE_WARNING, "The license key field is empty.",
                    "The license key field is empty.", "Please enter the license key you received when you purchased the application.");
                this.error.HandleError(true, false);
                return;
            }

            bool isValid = false;
            try
            {
                isValid = new LicenseServer.LicenseServerClient().ValidateKey(licenseKey);
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }

            if (!isValid)
            {
                this.txtMessage.Text = "The license key could not be validated. The application stays in trial mode.";
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

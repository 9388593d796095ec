using System.Windows;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// An error, warning, information or question for the user. HandleError shows it in a message
    /// box and can also write it to the error log.
    /// </summary>
    public class AppError
    {
        private string error;

        private string errorType;

        private string details;

        private string fullDetails;

        private string text;

        private bool isOkOrCancel;

        /// <summary>
        /// An error: its short title, a sentence that explains it, the full details and the text
        /// shown to the user.
        /// </summary>
        public AppError(string error, string details, string fullDetails, string text)
            : this(error, null, details, fullDetails, text)
        {
        }

        /// <summary>
        /// A message of the given type (AppPrimaryDefs.ERROR_TYPE_WARNING, ERROR_TYPE_INFO or
        /// ERROR_TYPE_QUESTION): its short title, a sentence that explains it, the full details and
        /// the text shown to the user.
        /// </summary>
        public AppError(string error, string errorType, string details, string fullDetails, string text)
        {
            this.error = error;
            this.errorType = errorType;
            this.details = details;
            this.fullDetails = fullDetails;
            this.text = text;
        }

        /// <summary>
        /// After HandleError of a question: true when the user chose OK.
        /// </summary>
        public bool IsOkOrCancel
        {
            get
            {
                return this.isOkOrCancel;
            }
        }

        /// <summary>
        /// Shows the message in a message box when showMessage is true (OK and Cancel for a
        /// question), and writes it to the error log when writeToLog is true.
        /// </summary>
        public void HandleError(bool showMessage = true, bool writeToLog = false)
        {
            if (writeToLog)
            {
                AppCurrentContext.GetInstance().ErrorLog.AppendLine(this.error + ": " + this.fullDetails);
            }

            if (showMessage)
            {
                MessageBoxButton buttons = MessageBoxButton.OK;
                MessageBoxImage image = MessageBoxImage.Error;

                if (this.errorType == AppPrimaryDefs.ERROR_TYPE_WARNING)
                {
                    image = MessageBoxImage.Warning;
                }
                else if (this.errorType == AppPrimaryDefs.ERROR_TYPE_INFO)
                {
                    image = MessageBoxImage.Information;
                }
                else if (this.errorType == AppPrimaryDefs.ERROR_TYPE_QUESTION)
                {
                    image = MessageBoxImage.Question;
                    buttons = MessageBoxButton.OKCancel;
                }

                MessageBoxResult result = MessageBox.Show(this.text + AppDefs.NEWLINE + AppDefs.NEWLINE + this.details, this.error, buttons, image);
                this.isOkOrCancel = result == MessageBoxResult.OK;
            }
        }
    }
}

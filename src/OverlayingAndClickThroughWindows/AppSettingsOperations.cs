using AppObjectsAndFunctions;
using System;
using System.IO;
using System.Text;

namespace OverlayingAndClickThroughWindows
{
    /// <summary>
    /// Writes the application settings file that the MainWindow constructor reads at the next start.
    /// </summary>
    public class AppSettingsOperations
    {
        /// <summary>
        /// Writes one key, separator and value line per setting of AppLocalCurrentContext into
        /// AppDefs.FILES_APPLICATION_SETTINGS_FILE in the working folder, which is created when
        /// missing.
        /// </summary>
        public void SaveApplicationSettings()
        {
            try
            {
                AppLocalCurrentContext localContext = AppLocalCurrentContext.GetInstance();
                string separator = AppDefs.FILES_APPLICATION_SETTINGS_FILE_SEPARATOR;
                StringBuilder settings = new StringBuilder();
                settings.AppendLine(AppLocalDefs.APPLICATION_SETTINGS_NEW_POINT_OPACITY + separator + localContext.NewPointOpacity);
                settings.AppendLine(AppLocalDefs.APPLICATION_SETTINGS_NEW_HAND_IMAGE + separator + localContext.NewHandImage);
                settings.AppendLine(AppLocalDefs.APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE + separator + localContext.ShowImageWhenAddingShape);
                settings.AppendLine(AppLocalDefs.APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY + separator + localContext.AngleRotateBy);

                File.WriteAllText(Path.Combine(AppPrimaryCurrentContext.GetInstance().WorkingFolder, AppDefs.FILES_APPLICATION_SETTINGS_FILE), settings.ToString());
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
    }
}

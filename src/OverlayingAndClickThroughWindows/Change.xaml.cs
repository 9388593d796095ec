/*
 * A settings dialog that copies values from the main window and the shared context singletons into
 * its controls, lets the user change them, and writes them back only when OK is pressed. The
 * constructor loads the auto-show flag, point opacity, rotation step and selected hand image into
 * a checkbox, two sliders and sixteen radio buttons. The slider buttons and ValueChanged handlers
 * keep the value labels in step, and clicking a hand picture checks its radio button. btnOk_Click
 * saves every value and closes, while Escape closes without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppObjectsAndFunctions;

namespace OverlayingAndClickThroughWindows
{
    /// <summary>
    /// Interaction logic for Change.xaml
    /// </summary>
    public partial class Change : Window
    {
        /// <summary>
        /// The main window whose properties are read in the constructor and written back in
        /// btnOk_Click; the dialog stores no other copy of these settings.
        /// </summary>
        private MainWindow parentForm;        

        /// <summary>
        /// InitializeComponent must run first, because every control used below is created by it.
        /// </summary>
        public Change(MainWindow parentFormParam)
        {
            InitializeComponent();
            Icon = AppPrimaryDefs.ICON;
            parentForm = parentFormParam;
            chkShowImageAutomaticallyWhenAddingNewShape.IsChecked = parentForm.ShowImageAutomaticallyWhenAddingNewShape;

            // If reading or assigning the opacity throws, the slider keeps its XAML value and the
            // rest of the constructor still runs.
            try
            {
                sliderPointOpacity.Value = parentForm.NewPointOpacity;                
            }
            catch { }
            // Maximum is set before Value because a WPF slider coerces Value into its range: a
            // stored step of 10 with the maximum capped at 5 shows as 5, and OK would then save 5.
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    // This is not registered, show a maximum of 5 degrees
                    sliderRotateInStepsOf.Maximum = 5;
                }
                // This condition is the exact negation of the one above, so either the maximum is
                // capped or the label is hidden, never both.
                if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) && !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    // This is registered
                    lblPleaseRegister5Degrees.Visibility = System.Windows.Visibility.Hidden;
                }
                sliderRotateInStepsOf.Value = AppCurrentContext.GetInstance().RotateImageBy;
            }
            catch { }
            // The stored file name selects one of sixteen radio buttons; a name that matches none
            // leaves all of them unchecked, and btnOk_Click then writes no hand image, so the
            // previous one stays.
            if (parentForm.NewHandImageFromSettings.Equals("hand1.png"))
            {
                rdoHand1.IsChecked = true;
            }
            else
                if (parentForm.NewHandImageFromSettings.Equals("hand2.png"))
            {
                rdoHand2.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand3.png"))
            {
                rdoHand3.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand4.png"))
            {
                rdoHand4.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand5.png"))
            {
                rdoHand5.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand6.png"))
            {
                rdoHand6.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand7.png"))
            {
                rdoHand7.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand8.png"))
            {
                rdoHand8.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand9.png"))
            {
                rdoHand9.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand10.png"))
            {
                rdoHand10.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand11.png"))
            {
                rdoHand11.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand12.png"))
            {
                rdoHand12.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand13.png"))
            {
                rdoHand13.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand14.png"))
            {
                rdoHand14.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand15.png"))
            {
                rdoHand15.IsChecked = true;
            }
            else if (parentForm.NewHandImageFromSettings.Equals("hand16.png"))
            {
                rdoHand16.IsChecked = true;
            }
        }

        /// <summary>
        /// Steps down by 1 only while the value is above 5: from 6 it goes to 5, and further clicks
        /// leave it at 5.
        /// </summary>
        private void btnPointOpacityDecrease_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sliderPointOpacity.Value > 5)
                {
                    sliderPointOpacity.Value = sliderPointOpacity.Value - 1;
                }                
                lblPointOpacityValue.Content = sliderPointOpacity.Value.ToString();
            }
            catch { }
        }

        /// <summary>
        /// Steps up while the value is at most 99, so 99 becomes 100 and 100 stays; the slider's
        /// own Maximum also coerces the value.
        /// </summary>
        private void btnPointOpacityIncrease_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sliderPointOpacity.Value <= 99)
                {
                    sliderPointOpacity.Value = sliderPointOpacity.Value + 1;
                }                
                lblPointOpacityValue.Content = sliderPointOpacity.Value.ToString();
            }
            catch { }
        }

        /// <summary>
        /// The only place the dialog writes settings back. The casts truncate, so a slider value of
        /// 42.7 is saved as 42.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            parentForm.NewPointOpacity = (int)sliderPointOpacity.Value;            
            AppCurrentContext.GetInstance().RotateImageBy = (int)sliderRotateInStepsOf.Value;

            // IsChecked is a nullable bool; a null (indeterminate) state leaves the main window's
            // flag unchanged.
            if (chkShowImageAutomaticallyWhenAddingNewShape.IsChecked != null)
            {
                parentForm.ShowImageAutomaticallyWhenAddingNewShape = chkShowImageAutomaticallyWhenAddingNewShape.IsChecked.Value;
            }
            // The first checked radio wins, and the settings name and the image path are always
            // written as a pair; hand1 maps to a path outside img/hands, the others to
            // img/hands/handN.png.
            if (rdoHand1.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand1.png";
                parentForm.NewHandImage = "img/index-finger-top-left.png";
            }
            else if (rdoHand2.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand2.png";
                parentForm.NewHandImage = "img/hands/hand2.png";
            }
            else if (rdoHand3.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand3.png";
                parentForm.NewHandImage = "img/hands/hand3.png";
            }
            else if (rdoHand4.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand4.png";
                parentForm.NewHandImage = "img/hands/hand4.png";
            }
            else if (rdoHand5.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand5.png";
                parentForm.NewHandImage = "img/hands/hand5.png";
            }
            else if (rdoHand6.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand6.png";
                parentForm.NewHandImage = "img/hands/hand6.png";
            }
            else if (rdoHand7.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand7.png";
                parentForm.NewHandImage = "img/hands/hand7.png";
            }
            else if (rdoHand8.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand8.png";
                parentForm.NewHandImage = "img/hands/hand8.png";
            }
            else if (rdoHand9.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand9.png";
                parentForm.NewHandImage = "img/hands/hand9.png";
            }
            else if (rdoHand10.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand10.png";
                parentForm.NewHandImage = "img/hands/hand10.png";
            }
            else if (rdoHand11.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand11.png";
                parentForm.NewHandImage = "img/hands/hand11.png";
            }
            else if (rdoHand12.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand12.png";
                parentForm.NewHandImage = "img/hands/hand12.png";
            }
            else if (rdoHand13.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand13.png";
                parentForm.NewHandImage = "img/hands/hand13.png";
            }
            else if (rdoHand14.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand14.png";
                parentForm.NewHandImage = "img/hands/hand14.png";
            }
            else if (rdoHand15.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand15.png";
                parentForm.NewHandImage = "img/hands/hand15.png";
            }
            else if (rdoHand16.IsChecked == true)
            {
                parentForm.NewHandImageFromSettings = "hand16.png";
                parentForm.NewHandImage = "img/hands/hand16.png";
            }
            
            Close();
        }

        /// <summary>
        /// Escape closes without running btnOk_Click, so any changes made in the dialog are
        /// discarded.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Replacing the form after construction only changes where OK writes; the controls keep
        /// the values loaded from the first form.
        /// </summary>
        public MainWindow ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }

        /// <summary>
        /// ValueChanged can fire while InitializeComponent is still creating controls, before the
        /// label field is assigned, hence the null check.
        /// </summary>
        private void sliderPointOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (lblPointOpacityValue != null)
                {
                    lblPointOpacityValue.Content = sliderPointOpacity.Value;
                }                
            }
            catch { }
        }

        /// <summary>
        /// Clicking a hand picture checks its radio button, which is what btnOk_Click reads; the
        /// following handlers do the same for the other images.
        /// </summary>
        private void imgHand1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand1.IsChecked = true;
        }

        private void imgHand2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand2.IsChecked = true;
        }

        private void imgHand3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand3.IsChecked = true;
        }

        private void imgHand4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand4.IsChecked = true;
        }

        private void imgHand5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand5.IsChecked = true;
        }

        private void imgHand6_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand6.IsChecked = true;
        }

        private void imgHand7_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand7.IsChecked = true;
        }

        private void imgHand8_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand8.IsChecked = true;
        }

        private void imgHand9_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand9.IsChecked = true;
        }

        private void imgHand10_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand10.IsChecked = true;
        }

        private void imgHand11_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand11.IsChecked = true;
        }

        private void imgHand12_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand12.IsChecked = true;

        }

        private void imgHand13_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand13.IsChecked = true;
        }

        private void imgHand14_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand14.IsChecked = true;
        }

        private void imgHand15_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand15.IsChecked = true;

        }

        private void imgHand16_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rdoHand16.IsChecked = true;
        }

        /// <summary>
        /// Same guard as the opacity handler: either field can still be null while the XAML is
        /// loading.
        /// </summary>
        private void sliderRotateInStepsOf_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (sliderRotateInStepsOf != null && lblRotateInStepsOfValue != null)
            {
                lblRotateInStepsOfValue.Content = sliderRotateInStepsOf.Value.ToString();
            }
        }

        /// <summary>
        /// The buttons never take the step below 1: from 2 it goes to 1, and 1 stays.
        /// </summary>
        private void btnRotateInStepsOfLeft_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sliderRotateInStepsOf.Value > 1)
                {
                    sliderRotateInStepsOf.Value = sliderRotateInStepsOf.Value - 1;
                }
                lblRotateInStepsOfValue.Content = sliderRotateInStepsOf.Value.ToString();
            }
            catch { }
        }

        /// <summary>
        /// The upper bound follows the slider's Maximum, so when the constructor capped it at 5, a
        /// value of 5 stays 5.
        /// </summary>
        private void btnRotateInStepsOfRight_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sliderRotateInStepsOf.Value < sliderRotateInStepsOf.Maximum)
                {
                    sliderRotateInStepsOf.Value = sliderRotateInStepsOf.Value + 1;
                }
                lblRotateInStepsOfValue.Content = sliderRotateInStepsOf.Value.ToString();
            }
            catch { }
        }

        /// <summary>
        /// Clipboard.SetText can throw when another process holds the clipboard; the empty catch
        /// keeps the dialog open in that case.
        /// </summary>
        private void btnCopyErrorLogToClipboard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Clipboard.SetText(AppCurrentContext.GetInstance().ErrorLog.ToString());
            }
            catch { }
        }
    }
}

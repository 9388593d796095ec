using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// A movable image or shape point on a canvas. A click selects it, a drag moves it, Ctrl and a
    /// drag resize it, Left or Right Shift and a click rotate it, a double click duplicates it
    /// unless it is a point, and its context menu deletes it.
    /// </summary>
    public partial class ucDraggableForApps : UserControl
    {
        private const double MinimumSize = 16;
        private const double DuplicateOffset = 10;
        private Canvas canvasFromForm;
        private ucDraggableForApps copyControl;
        private bool isCopyControl;
        private InterfaceMainWindow referenceToMainWindow;
        private Window overridenParentFormInSpecialCases;
        private string openThisURLInABrowser;
        private ImageSource copyOfImageSource;
        private double angle;
        private bool canBeDuplicatedWhenDoubleClicked;
        private bool mouseActionStarted;
        private bool resizing;
        private Point startMousePosition;
        private Point startPosition;
        private Size startSize;

        /// <summary>
        /// Creates the control for the given canvas, the one it is added to.
        /// </summary>
        public ucDraggableForApps(Canvas canvasFromForm)
        {
            this.InitializeComponent();
            this.canvasFromForm = canvasFromForm;
            this.canBeDuplicatedWhenDoubleClicked = true;

            // The trial version shows an image or text at most 200 by 200.
            if (IsUnregistered())
            {
                this.MaxWidth = 200;
                this.MaxHeight = 200;
            }
        }

        /// <summary>
        /// Raised, with the control as sender, each time a drag moves it.
        /// </summary>
        public event EventHandler<EventArgs> ControlMovedEvent;

        /// <summary>
        /// Raised, with the control as sender, after Delete in its context menu removed it.
        /// </summary>
        public event EventHandler<EventArgs> ControlDeletedEvent;

        /// <summary>
        /// Raised, with the control as sender, when it is clicked.
        /// </summary>
        public event EventHandler<EventArgs> ControlWasClickedEvent;

        /// <summary>
        /// Raised when the control was duplicated. The sender is the new copy.
        /// </summary>
        public event EventHandler<EventArgs> ControlWasDuplicatedEvent;

        /// <summary>
        /// The picture of the control.
        /// </summary>
        public Image Image1
        {
            get
            {
                return this.image1;
            }
        }

        /// <summary>
        /// The text shown over the picture.
        /// </summary>
        public TextBlock TextBlock1
        {
            get
            {
                return this.textBlock1;
            }
        }

        /// <summary>
        /// The shape drawn by the control when it holds a shape; hidden otherwise.
        /// </summary>
        public System.Windows.Shapes.Path UcDraggablePath
        {
            get
            {
                return this.ucDraggablePath;
            }
        }

        /// <summary>
        /// The grid that holds the picture, the text, the shape and the border.
        /// </summary>
        public Grid UcDraggableGrid
        {
            get
            {
                return this.ucDraggableGrid;
            }
        }

        /// <summary>
        /// The hidden companion made by CreateCopyControlAfterLoadingProject. It keeps the
        /// control's position and size and leaves the canvas with it. Null until then.
        /// </summary>
        public ucDraggableForApps CopyControl
        {
            get
            {
                return this.copyControl;
            }
        }

        /// <summary>
        /// True for the companion made by CreateCopyControlAfterLoadingProject.
        /// </summary>
        public bool IsCopyControl
        {
            get
            {
                return this.isCopyControl;
            }
        }

        /// <summary>
        /// This control draws no separate coordinates image, so this is always null.
        /// </summary>
        public UIElement CoordinatesImageControl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The picture loaded by ImagePathResources, kept after the picture is replaced (by a
        /// filter, for example) so that it can be released when the control is deleted.
        /// </summary>
        public ImageSource CopyOfImageSource
        {
            get
            {
                return this.copyOfImageSource;
            }
        }

        /// <summary>
        /// Shows a picture from the resources of the application, for example
        /// "img/products/a100.png".
        /// </summary>
        public string ImagePathResources
        {
            set
            {
                try
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = new Uri("pack://application:,,,/" + value, UriKind.Absolute);
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    bitmapImage.Freeze();
                    this.image1.Source = bitmapImage;
                    this.copyOfImageSource = bitmapImage;
                }
                catch (Exception ex)
                {
                    AppCurrentContext.GetInstance().LogError(ex);
                }
            }
        }

        /// <summary>
        /// The canvas the control was made for.
        /// </summary>
        public Canvas CanvasFromForm_WhereToAddThis
        {
            get
            {
                return this.canvasFromForm;
            }
            set
            {
                this.canvasFromForm = value;
            }
        }

        /// <summary>
        /// The main window, told of every click on the control.
        /// </summary>
        public InterfaceMainWindow ReferenceToMainWindow
        {
            set
            {
                this.referenceToMainWindow = value;
            }
        }

        /// <summary>
        /// The window that hosts the control when it is not the main window.
        /// </summary>
        public Window OverridenParentFormInSpecialCases
        {
            set
            {
                this.overridenParentFormInSpecialCases = value;
            }
        }

        /// <summary>
        /// The address opened by the item of the launchContextMenuKey menu.
        /// </summary>
        public string OpenThisURLInABrowser
        {
            set
            {
                this.openThisURLInABrowser = value;
            }
        }

        /// <summary>
        /// The opacity in percent (5 to 100) that the hosts apply to the control.
        /// </summary>
        public int SavedOpacity { get; set; } = 100;

        /// <summary>
        /// Always false: the control is never part of a menu.
        /// </summary>
        public bool IsPartOfMenu
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True while the border around the picture is shown.
        /// </summary>
        public bool IsImageBorderVisible
        {
            get
            {
                return this.imageBorder.Visibility == Visibility.Visible;
            }
        }

        /// <summary>
        /// Whether CallDuplicate, and a double click on a control that is not a point, makes a copy.
        /// True by default.
        /// </summary>
        public bool CanBeDuplicatedWhenDoubleClicked
        {
            set
            {
                this.canBeDuplicatedWhenDoubleClicked = value;
            }
        }

        /// <summary>
        /// Whether the Delete key may delete the control. True by default.
        /// </summary>
        public bool CanBeDeletedFromKey { get; private set; } = true;

        /// <summary>
        /// A flag the main window toggles; the control draws no water effect.
        /// </summary>
        public bool EnableWaterEffect { get; set; }

        /// <summary>
        /// Values the hosts store on the control (order number, point type, shape GUID, label,
        /// arc radii, sweep direction, large-arc flag, arc rotation). The point type and the shape
        /// GUID start as an empty string, so an image's type and group compare as empty; the others
        /// start as null, which the hosts read as "not set".
        /// </summary>
        public object ObjectToStoreValue { get; set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreFirstValue { get; private set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreSecondValue { get; set; } = string.Empty;

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreThirdValue { get; set; } = string.Empty;

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreFourthValue { get; set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreFifthValue { get; set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreSixthValue { get; set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreSeventhValue { get; set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreEighthValue { get; set; }

        /// <summary>See ObjectToStoreValue.</summary>
        public object ObjectToStoreNinethValue { get; set; }

        /// <summary>
        /// Shows or hides the border around the picture.
        /// </summary>
        public void ShowHideBorderForImage(bool show)
        {
            this.imageBorder.Visibility = show ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Applies the stored rotation angle to the content of the control, around its centre.
        /// </summary>
        public void UpdateImageRotationBasedOnAngle()
        {
            this.ucDraggableGrid.RenderTransform = new RotateTransform(this.angle);
        }

        /// <summary>
        /// Makes CopyControl: a hidden, not clickable companion with the same picture, size and
        /// place, on the same canvas. It keeps the control's position and size afterwards and
        /// leaves the canvas with it. Does nothing for a companion or when one exists.
        /// </summary>
        public void CreateCopyControlAfterLoadingProject()
        {
            if (this.isCopyControl || this.copyControl != null)
            {
                return;
            }

            ucDraggableForApps copy = new ucDraggableForApps(this.canvasFromForm);
            copy.isCopyControl = true;
            copy.IsHitTestVisible = false;
            copy.Focusable = false;
            copy.Visibility = Visibility.Hidden;
            copy.image1.Source = this.image1.Source;
            copy.Width = this.Width;
            copy.Height = this.Height;
            Canvas.SetLeft(copy, Canvas.GetLeft(this));
            Canvas.SetTop(copy, Canvas.GetTop(this));
            Panel panel = this.GetHostCanvas();
            if (panel != null)
            {
                panel.Children.Add(copy);
            }

            this.copyControl = copy;
        }

        /// <summary>
        /// "SAVE_IMAGE_TO_CLIPBOARD" puts the picture of obj (or of this control) on the clipboard
        /// as PNG, which keeps transparency, and as a plain bitmap; the trial version writes
        /// "Please Register!" on it. Other commands are ignored.
        /// </summary>
        public void CallCommand(string command, object obj)
        {
            try
            {
                if (command == "SAVE_IMAGE_TO_CLIPBOARD")
                {
                    ucDraggableForApps uc = obj as ucDraggableForApps ?? this;
                    BitmapSource source = uc.Image1.Source as BitmapSource;
                    if (source != null && IsUnregistered())
                    {
                        source = StampPleaseRegister(source);
                    }

                    if (source != null)
                    {
                        using (MemoryStream pngStream = new MemoryStream())
                        {
                            PngBitmapEncoder encoder = new PngBitmapEncoder();
                            encoder.Frames.Add(BitmapFrame.Create(source));
                            encoder.Save(pngStream);
                            DataObject data = new DataObject();
                            data.SetImage(source);
                            data.SetData("PNG", pngStream, false);
                            Clipboard.SetDataObject(data, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Copies the control (picture, size, opacity, stored values, text, shape, rotation),
        /// places the copy on the same canvas 10 units right and down and gives it its own
        /// CopyControl. Returns the copy, or null when the control may not be duplicated. A double
        /// click then raises ControlWasDuplicatedEvent with the copy as sender.
        /// </summary>
        public ucDraggableForApps CallDuplicate()
        {
            if (!this.canBeDuplicatedWhenDoubleClicked || this.isCopyControl)
            {
                return null;
            }

            ucDraggableForApps copy = new ucDraggableForApps(this.canvasFromForm);
            try
            {
                copy.image1.Source = this.image1.Source;
                copy.image1.Visibility = this.image1.Visibility;
                copy.copyOfImageSource = this.copyOfImageSource;
                copy.Width = this.Width;
                copy.Height = this.Height;
                copy.Opacity = this.Opacity;
                copy.SavedOpacity = this.SavedOpacity;
                copy.angle = this.angle;
                copy.referenceToMainWindow = this.referenceToMainWindow;
                copy.overridenParentFormInSpecialCases = this.overridenParentFormInSpecialCases;
                copy.canBeDuplicatedWhenDoubleClicked = this.canBeDuplicatedWhenDoubleClicked;
                copy.CanBeDeletedFromKey = this.CanBeDeletedFromKey;
                copy.EnableWaterEffect = this.EnableWaterEffect;
                copy.openThisURLInABrowser = this.openThisURLInABrowser;
                copy.ObjectToStoreValue = this.ObjectToStoreValue;
                copy.ObjectToStoreFirstValue = this.ObjectToStoreFirstValue;
                copy.ObjectToStoreSecondValue = this.ObjectToStoreSecondValue;
                copy.ObjectToStoreThirdValue = this.ObjectToStoreThirdValue;
                copy.ObjectToStoreFourthValue = this.ObjectToStoreFourthValue;
                copy.ObjectToStoreFifthValue = this.ObjectToStoreFifthValue;
                copy.ObjectToStoreSixthValue = this.ObjectToStoreSixthValue;
                copy.ObjectToStoreSeventhValue = this.ObjectToStoreSeventhValue;
                copy.ObjectToStoreEighthValue = this.ObjectToStoreEighthValue;
                copy.ObjectToStoreNinethValue = this.ObjectToStoreNinethValue;
                copy.textBlock1.Text = this.textBlock1.Text;
                copy.textBlock1.Visibility = this.textBlock1.Visibility;
                copy.textBlock1.Foreground = this.textBlock1.Foreground;
                copy.textBlock1.FontWeight = this.textBlock1.FontWeight;
                copy.textBlock1.FontSize = this.textBlock1.FontSize;
                copy.textBlock1.FontFamily = this.textBlock1.FontFamily;
                copy.ucDraggablePath.Data = this.ucDraggablePath.Data;
                copy.ucDraggablePath.Fill = this.ucDraggablePath.Fill;
                copy.ucDraggablePath.Visibility = this.ucDraggablePath.Visibility;
                copy.ShowHideBorderForImage(this.IsImageBorderVisible);
                copy.UpdateImageRotationBasedOnAngle();
                Canvas.SetLeft(copy, GetCoordinate(Canvas.GetLeft(this)) + DuplicateOffset);
                Canvas.SetTop(copy, GetCoordinate(Canvas.GetTop(this)) + DuplicateOffset);
                Panel.SetZIndex(copy, Panel.GetZIndex(this));
                Panel panel = this.GetHostCanvas();
                if (panel != null)
                {
                    panel.Children.Add(copy);
                }

                copy.CreateCopyControlAfterLoadingProject();
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }

            return copy;
        }

        /// <summary>
        /// Keeps CopyControl on the control's position and size.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (this.copyControl != null && (e.Property == Canvas.LeftProperty || e.Property == Canvas.TopProperty
                || e.Property == FrameworkElement.WidthProperty || e.Property == FrameworkElement.HeightProperty))
            {
                this.copyControl.SetValue(e.Property, e.NewValue);
            }
        }

        /// <summary>
        /// When the control leaves its canvas and is not put on another one right away, its
        /// CopyControl leaves that canvas too.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            Panel oldPanel = oldParent as Panel;
            if (this.copyControl != null && oldPanel != null && VisualTreeHelper.GetParent(this) == null)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (VisualTreeHelper.GetParent(this) == null && oldPanel.Children.Contains(this.copyControl))
                    {
                        oldPanel.Children.Remove(this.copyControl);
                    }
                }));
            }
        }

        /// <summary>
        /// Left button: Ctrl and Shift together are left to the host window (they rotate a
        /// launched window). Otherwise the control is selected, then a double click duplicates
        /// it unless it is a point, Left or Right Shift rotates it, Ctrl starts a resize and a
        /// plain press a drag.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (this.isCopyControl)
            {
                return;
            }

            try
            {
                bool leftShift = Keyboard.IsKeyDown(Key.LeftShift);
                bool shift = leftShift || Keyboard.IsKeyDown(Key.RightShift);
                bool ctrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
                if (shift && ctrl)
                {
                    return;
                }

                this.Select();
                if (e.ClickCount == 2)
                {
                    // A point (hand) has a non-empty type and is never copied by a double click.
                    string pointType = this.ObjectToStoreSecondValue as string;
                    ucDraggableForApps copy = string.IsNullOrEmpty(pointType) ? this.CallDuplicate() : null;
                    if (copy != null)
                    {
                        Raise(this.ControlWasDuplicatedEvent, copy);
                    }
                }
                else if (shift)
                {
                    int step = AppCurrentContext.GetInstance().RotateImageBy;
                    this.angle = (this.angle + (leftShift ? -step : step)) % 360;
                    this.UpdateImageRotationBasedOnAngle();
                }
                else
                {
                    Canvas canvas = this.GetHostCanvas();
                    if (canvas == null)
                    {
                        return;
                    }

                    this.resizing = ctrl;
                    this.startMousePosition = e.GetPosition(canvas);
                    this.startPosition = new Point(GetCoordinate(Canvas.GetLeft(this)), GetCoordinate(Canvas.GetTop(this)));
                    this.startSize = new Size(double.IsNaN(this.Width) ? this.ActualWidth : this.Width, double.IsNaN(this.Height) ? this.ActualHeight : this.Height);
                    this.mouseActionStarted = this.CaptureMouse();
                }

                e.Handled = true;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// A right click selects the control too, before its context menu opens.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
            if (!this.isCopyControl)
            {
                this.Select();
            }
        }

        /// <summary>
        /// During a drag moves the control with the mouse and raises ControlMovedEvent; during a
        /// resize sets its width and height from the mouse (at least 16, at most MaxWidth and
        /// MaxHeight).
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Canvas canvas = this.GetHostCanvas();
            if (!this.mouseActionStarted || !this.IsMouseCaptured || canvas == null)
            {
                return;
            }

            Point position = e.GetPosition(canvas);
            double dx = position.X - this.startMousePosition.X;
            double dy = position.Y - this.startMousePosition.Y;
            if (this.resizing)
            {
                this.Width = Math.Min(this.MaxWidth, Math.Max(MinimumSize, this.startSize.Width + dx));
                this.Height = Math.Min(this.MaxHeight, Math.Max(MinimumSize, this.startSize.Height + dy));
            }
            else
            {
                Canvas.SetLeft(this, this.startPosition.X + dx);
                Canvas.SetTop(this, this.startPosition.Y + dy);
                Raise(this.ControlMovedEvent, this);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Ends a drag or a resize.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (this.mouseActionStarted)
            {
                this.mouseActionStarted = false;
                this.ReleaseMouseCapture();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ends a drag or a resize when another element takes the mouse.
        /// </summary>
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            this.mouseActionStarted = false;
        }

        private static bool IsUnregistered()
        {
            return AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty);
        }

        // The trial version copies the picture with "Please Register!" written on it.
        private static BitmapSource StampPleaseRegister(BitmapSource source)
        {
            DrawingVisual stamped = new DrawingVisual();
            using (DrawingContext context = stamped.RenderOpen())
            {
                context.DrawImage(source, new Rect(0, 0, source.PixelWidth, source.PixelHeight));
                context.DrawText(new FormattedText("Please Register!", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface("Verdana"), Math.Max(12, source.PixelWidth / 10.0), Brushes.Red, 1.0), new Point(4, 4));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(source.PixelWidth, source.PixelHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(stamped);
            bitmap.Freeze();
            return bitmap;
        }

        private static double GetCoordinate(double value)
        {
            return double.IsNaN(value) ? 0 : value;
        }

        private static void Raise(EventHandler<EventArgs> handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        private Canvas GetHostCanvas()
        {
            return (this.Parent as Canvas) ?? this.canvasFromForm;
        }

        private void Select()
        {
            Raise(this.ControlWasClickedEvent, this);
            if (this.referenceToMainWindow != null)
            {
                this.referenceToMainWindow.SetLastUcClickedFromUcDraggableForApps(this);
            }
        }

        private void DeleteMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.copyControl != null && this.copyControl.Parent is Panel)
                {
                    ((Panel)this.copyControl.Parent).Children.Remove(this.copyControl);
                }

                if (this.Parent is Panel)
                {
                    ((Panel)this.Parent).Children.Remove(this);
                }

                Raise(this.ControlDeletedEvent, this);
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        private void OpenInBrowserMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.openThisURLInABrowser))
                {
                    Process.Start(this.openThisURLInABrowser);
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
    }
}

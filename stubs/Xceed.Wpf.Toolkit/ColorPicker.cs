// Stand-in for the Extended WPF Toolkit's ColorPicker, written from this program's callers; the
// registry does not serve that toolkit. A swatch of the current colour beside a drop-down of the
// named colours of System.Windows.Media.Colors.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// How the picker shows its colours. The stand-in looks the same in both modes.
    /// </summary>
    public enum ColorMode
    {
        /// <summary>A palette of colours.</summary>
        ColorPalette,
        /// <summary>A colour canvas.</summary>
        ColorCanvas
    }

    /// <summary>
    /// Lets the user choose a colour from the named colours and raises SelectedColorChanged
    /// whenever SelectedColor changes, from code or from the user.
    /// </summary>
    public class ColorPicker : Control
    {
        private const string SwatchPart = "PART_Swatch";
        private const string ListPart = "PART_List";

        /// <summary>
        /// Identifies the SelectedColor dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, OnSelectedColorChanged));

        /// <summary>
        /// Identifies the SelectedColorChanged routed event.
        /// </summary>
        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<Color>), typeof(ColorPicker));

        private Border swatch;
        private ComboBox list;

        /// <summary>
        /// Builds the picker's look: a swatch and a drop-down of the named colours.
        /// </summary>
        public ColorPicker()
        {
            FrameworkElementFactory swatchFactory = new FrameworkElementFactory(typeof(Border), SwatchPart);
            swatchFactory.SetValue(FrameworkElement.WidthProperty, 24.0);
            swatchFactory.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            swatchFactory.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            swatchFactory.SetValue(DockPanel.DockProperty, Dock.Left);
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(swatchFactory);
            panel.AppendChild(new FrameworkElementFactory(typeof(ComboBox), ListPart));
            ControlTemplate template = new ControlTemplate(typeof(ColorPicker));
            template.VisualTree = panel;
            this.Template = template;
            this.IsTabStop = false;
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Local);
        }

        /// <summary>
        /// Raised with the old and the new colour whenever SelectedColor changes.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged
        {
            add { this.AddHandler(SelectedColorChangedEvent, value); }
            remove { this.RemoveHandler(SelectedColorChangedEvent, value); }
        }

        /// <summary>
        /// The colour shown and chosen.
        /// </summary>
        public Color SelectedColor
        {
            get { return (Color)this.GetValue(SelectedColorProperty); }
            set { this.SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// Kept for the callers; the stand-in always shows the named colours.
        /// </summary>
        public ColorMode ColorMode { get; set; }

        /// <summary>
        /// Finds the swatch and the drop-down in the template and fills the drop-down.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.swatch = this.GetTemplateChild(SwatchPart) as Border;
            this.list = this.GetTemplateChild(ListPart) as ComboBox;
            if (this.list != null)
            {
                foreach (PropertyInfo property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
                {
                    this.list.Items.Add(MakeItem(property.Name, (Color)property.GetValue(null, null)));
                }
                this.list.SelectionChanged += this.List_SelectionChanged;
            }
            this.ShowColor();
        }

        private static ComboBoxItem MakeItem(string name, Color color)
        {
            StackPanel content = new StackPanel();
            content.Orientation = Orientation.Horizontal;
            Border sample = new Border();
            sample.Width = 14;
            sample.Height = 14;
            sample.Margin = new Thickness(0, 0, 4, 0);
            sample.BorderBrush = Brushes.Gray;
            sample.BorderThickness = new Thickness(1);
            sample.Background = new SolidColorBrush(color);
            content.Children.Add(sample);
            content.Children.Add(new TextBlock(new System.Windows.Documents.Run(name)));
            ComboBoxItem item = new ComboBoxItem();
            item.Content = content;
            item.Tag = color;
            return item;
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            picker.ShowColor();
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color>(
                (Color)e.OldValue, (Color)e.NewValue, SelectedColorChangedEvent));
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = this.list.SelectedItem as ComboBoxItem;
            if (item != null)
            {
                this.SelectedColor = (Color)item.Tag;
            }
        }

        // Paints the swatch and selects the colour's name, if it has one; a colour with two names
        // keeps the name the user chose.
        private void ShowColor()
        {
            Color color = this.SelectedColor;
            if (this.swatch != null)
            {
                this.swatch.Background = new SolidColorBrush(color);
            }
            if (this.list == null)
            {
                return;
            }
            ComboBoxItem current = this.list.SelectedItem as ComboBoxItem;
            if (current != null && (Color)current.Tag == color)
            {
                return;
            }
            ComboBoxItem match = null;
            foreach (ComboBoxItem item in this.list.Items)
            {
                if ((Color)item.Tag == color)
                {
                    match = item;
                    break;
                }
            }
            this.list.SelectedItem = match;
        }
    }
}

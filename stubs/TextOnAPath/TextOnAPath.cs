// Stand-in for the TextOnAPath control that this program's windows use, written from this program's
// callers; the original cannot be had here. It draws Text, character by character, along TextPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TextOnAPath
{
    /// <summary>
    /// Draws Text along the TextPath geometry with the control's Foreground and font.
    /// </summary>
    public class TextOnAPath : Control
    {
        /// <summary>
        /// Identifies the Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(TextOnAPath),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the TextPath dependency property.
        /// </summary>
        public static readonly DependencyProperty TextPathProperty = DependencyProperty.Register(
            "TextPath", typeof(Geometry), typeof(TextOnAPath),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the StrokeThickness dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness", typeof(double), typeof(TextOnAPath), new FrameworkPropertyMetadata(0.0));

        static TextOnAPath()
        {
            DependencyProperty[] drawnWith = { ForegroundProperty, FontFamilyProperty, FontSizeProperty,
                FontStyleProperty, FontWeightProperty, FontStretchProperty };
            foreach (DependencyProperty property in drawnWith)
            {
                // Only the flag is set: the default value and inheritance stay those of Control.
                FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata();
                metadata.AffectsRender = true;
                property.OverrideMetadata(typeof(TextOnAPath), metadata);
            }
        }

        /// <summary>
        /// The text drawn along the path.
        /// </summary>
        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The path the text follows; null or an empty geometry draws nothing.
        /// </summary>
        public Geometry TextPath
        {
            get { return (Geometry)this.GetValue(TextPathProperty); }
            set { this.SetValue(TextPathProperty, value); }
        }

        /// <summary>
        /// Accepted from XAML for the callers; the stand-in draws the characters filled only and
        /// does not use it.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)this.GetValue(StrokeThicknessProperty); }
            set { this.SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Draws each character at its distance along the flattened path, turned to the path's
        /// direction there, until the text or the path runs out.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            string text = this.Text;
            Geometry path = this.TextPath;
            if (string.IsNullOrEmpty(text) || path == null || path.IsEmpty())
            {
                return;
            }
            List<Point> starts = new List<Point>();
            List<Vector> pieces = new List<Vector>();
            double length = Flatten(path, starts, pieces);
            if (pieces.Count == 0)
            {
                return;
            }
            Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
            double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            double start = 0;
            int piece = 0;
            double pieceStart = 0;
            foreach (char character in text)
            {
                FormattedText glyph = new FormattedText(character.ToString(), CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight, typeface, this.FontSize, this.Foreground, pixelsPerDip);
                double width = glyph.WidthIncludingTrailingWhitespace;
                if (start + width > length)
                {
                    return;
                }
                double middle = start + width / 2;
                while (piece < pieces.Count - 1 && pieceStart + pieces[piece].Length < middle)
                {
                    pieceStart += pieces[piece].Length;
                    piece++;
                }
                Vector direction = pieces[piece];
                Point at = starts[piece] + direction * ((middle - pieceStart) / direction.Length);
                double angle = Math.Atan2(direction.Y, direction.X) * 180 / Math.PI;
                drawingContext.PushTransform(new RotateTransform(angle, at.X, at.Y));
                drawingContext.DrawText(glyph, new Point(at.X - width / 2, at.Y - glyph.Baseline));
                drawingContext.Pop();
                start += width;
            }
        }

        // Splits the flattened path into straight pieces of non-zero length (a closed figure gets
        // its closing piece), in drawing order, and returns their total length.
        private static double Flatten(Geometry path, List<Point> starts, List<Vector> pieces)
        {
            double length = 0;
            foreach (PathFigure figure in path.GetFlattenedPathGeometry().Figures)
            {
                List<Point> corners = new List<Point>();
                foreach (PathSegment segment in figure.Segments)
                {
                    PolyLineSegment polyLine = segment as PolyLineSegment;
                    LineSegment line = segment as LineSegment;
                    if (polyLine != null)
                    {
                        corners.AddRange(polyLine.Points);
                    }
                    else if (line != null)
                    {
                        corners.Add(line.Point);
                    }
                }
                if (figure.IsClosed)
                {
                    corners.Add(figure.StartPoint);
                }
                Point last = figure.StartPoint;
                foreach (Point corner in corners)
                {
                    if (corner != last)
                    {
                        starts.Add(last);
                        pieces.Add(corner - last);
                        length += (corner - last).Length;
                    }
                    last = corner;
                }
            }
            return length;
        }
    }
}

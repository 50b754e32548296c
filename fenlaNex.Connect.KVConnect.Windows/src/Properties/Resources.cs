/*
 * Supplies the small images and the form icon used by the windows, drawing each image on demand
 * with GDI+ through one shared helper. Every image property runs its own drawing delegate through
 * Draw on a new 16×16 bitmap, so each access returns a fresh object that the caller owns.
 */
using System;
using System.Drawing;

namespace fenlaNex.Connect.KVConnect.Windows.Properties
{
    /// <summary>
    /// Stands in for the images of the lost Resources.resx and PostboxForm.resx: plain drawn 16×16
    /// symbols with the names the windows use.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap paperclip_icon => Draw(g => { g.DrawArc(Pens.DimGray, 5, 1, 6, 6, 180, 180); g.DrawLine(Pens.DimGray, 5, 4, 5, 12); g.DrawLine(Pens.DimGray, 11, 4, 11, 10); g.DrawArc(Pens.DimGray, 5, 9, 6, 6, 0, 180); });

        internal static Bitmap reload_icon => Draw(g => { g.DrawArc(new Pen(Color.SteelBlue, 2), 3, 3, 10, 10, 30, 300); g.FillPolygon(Brushes.SteelBlue, new[] { new Point(10, 1), new Point(15, 5), new Point(10, 8) }); });

        internal static Bitmap Actions_edit_delete_icon => Draw(g => { var pen = new Pen(Color.Firebrick, 3); g.DrawLine(pen, 3, 3, 13, 13); g.DrawLine(pen, 13, 3, 3, 13); });

        internal static Bitmap wait_icon => Draw(g => { g.DrawEllipse(Pens.DarkOrange, 2, 2, 12, 12); g.DrawLine(Pens.DarkOrange, 8, 8, 8, 4); g.DrawLine(Pens.DarkOrange, 8, 8, 11, 8); });

        internal static Bitmap Ok_icon => Draw(g => g.DrawLines(new Pen(Color.SeaGreen, 3), new[] { new Point(2, 8), new Point(6, 12), new Point(14, 3) }));

        internal static Bitmap Stop_icon => Draw(g => g.FillRectangle(Brushes.Firebrick, 3, 3, 10, 10));

        /// <summary>
        /// Taken from the system's stock application icon rather than drawn.
        /// </summary>
        internal static Icon PostboxForm_Icon => SystemIcons.Application;

        /// <summary>
        /// Creates a transparent 16×16 bitmap, lets the delegate paint on it and returns it; the
        /// drawing coordinates in the properties above assume this 16-pixel square.
        /// </summary>
        private static Bitmap Draw(Action<Graphics> paint)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            // The Graphics object is disposed before the bitmap is returned, so the painting is
            // finished when the caller receives the image.
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                paint(graphics);
            }
            return bitmap;
        }
    }
}

using System;
using System.Drawing;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Properties
{
    /// <summary>
    /// Stands in for the images of the lost Resources.resx and ConfigurationForm.resx: plain drawn
    /// 16×16 symbols, with the names and the order the form uses.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap start => Draw(g => g.FillPolygon(Brushes.SeaGreen, new[] { new Point(3, 2), new Point(14, 8), new Point(3, 14) }));

        /// <summary>
        /// imageList1: spinner, server (start), data box, warning.
        /// </summary>
        internal static Image[] TreeImages => new Image[]
        {
            Draw(g => g.DrawEllipse(Pens.Gray, 2, 2, 11, 11)),
            start,
            Draw(g => { g.FillRectangle(Brushes.SteelBlue, 2, 4, 12, 9); g.DrawLine(Pens.White, 2, 4, 8, 9); g.DrawLine(Pens.White, 8, 9, 14, 4); }),
            Draw(g => g.FillPolygon(Brushes.Orange, new[] { new Point(8, 1), new Point(15, 14), new Point(1, 14) }))
        };

        /// <summary>
        /// imageList2: plus, minus.
        /// </summary>
        internal static Image[] ButtonImages => new Image[]
        {
            Draw(g => { g.FillRectangle(Brushes.Green, 7, 2, 3, 13); g.FillRectangle(Brushes.Green, 2, 7, 13, 3); }),
            Draw(g => g.FillRectangle(Brushes.Red, 2, 7, 13, 3))
        };

        private static Bitmap Draw(Action<Graphics> paint)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                paint(graphics);
            }
            return bitmap;
        }
    }
}

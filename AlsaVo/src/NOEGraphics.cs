using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

namespace AlsaVo
{
    /// <summary>
    /// Drawing helpers shared by the widgets, and the display's art, shipped as resources
    /// AlsaVo.Images.NAME.png.
    /// </summary>
    public static class NOEGraphics
    {
        private static Hashtable images = new Hashtable();

        /// <summary>
        /// Returns the named picture, loaded once; null when there is no such art.
        /// </summary>
        public static Image getImage(string name)
        {
            if (!images.Contains(name))
            {
                Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("AlsaVo.Images." + name + ".png");
                images[name] = (s == null) ? null : Image.FromStream(s);
            }
            return images[name] as Image;
        }

        /// <summary>
        /// Draws the image stretched to the rectangle; with transparent set, its white pixels are
        /// left out.
        /// </summary>
        public static void drawImage(Graphics g, Image image, int x, int y, int width, int height, bool transparent)
        {
            if (image == null)
                return;
            ImageAttributes attributes = new ImageAttributes();
            if (transparent)
                attributes.SetColorKey(Color.White, Color.White);
            g.DrawImage(image, new Rectangle(x, y, width, height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }

        /// <summary>
        /// Draws one line of text in the rectangle, aligned left (0), centred (1) or right (2), and
        /// centred vertically.
        /// </summary>
        public static void drawText(Graphics g, string text, Font font, Brush brush, Rectangle r, byte halign)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Alignment = (halign == 1) ? StringAlignment.Center : (halign == 2) ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            g.DrawString(text ?? "", font, brush, r, format);
        }

        /// <summary>
        /// Background of the marked item: the active list item or tab, the focused telephonic item.
        /// </summary>
        public static Brush markBrush = new SolidBrush(Color.FromArgb(170, 200, 235));

        /// <summary>
        /// Fills the rectangle when a brush is given, and draws its one-pixel border when asked.
        /// </summary>
        public static void drawBox(Graphics g, Rectangle r, Brush fill, bool border)
        {
            if (fill != null)
                g.FillRectangle(fill, r);
            if (border)
                g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        /// <summary>
        /// The i-th of n columns of equal width in r. For example, column 1 of 2 in a rectangle
        /// from x=0 of width 320 starts at 160.
        /// </summary>
        public static Rectangle column(Rectangle r, int i, int n)
        {
            int left = r.X + r.Width * i / n;
            return new Rectangle(left, r.Y, r.X + r.Width * (i + 1) / n - left, r.Height);
        }

        /// <summary>
        /// Draws the vertical lines that split r into n columns.
        /// </summary>
        public static void drawColumns(Graphics g, Rectangle r, int n)
        {
            for (int i = 1; i < n; i++)
            {
                int x = column(r, i, n).X;
                g.DrawLine(Pens.Black, x, r.Y, x, r.Bottom - 1);
            }
        }

        /// <summary>
        /// Draws a filled triangle in r, its tip on the left or the right side, as the markers that
        /// say the text goes on before or after it.
        /// </summary>
        public static void drawTriangle(Graphics g, Rectangle r, bool right)
        {
            int half = Math.Min(r.Width, r.Height) / 3;
            int middle = r.Y + r.Height / 2;
            int tip = right ? r.Right - 2 : r.X + 2;
            int back = right ? tip - half : tip + half;
            g.FillPolygon(NOEManager.blackBrush, new Point[] { new Point(tip, middle), new Point(back, middle - half), new Point(back, middle + half) });
        }

        /// <summary>
        /// Draws the art of a non-zero icon in a square at the left of r, and takes that square off
        /// r; an icon 0 leaves r as it is.
        /// </summary>
        public static void drawIcon(Graphics g, ref Rectangle r, ushort icon)
        {
            if (icon == 0)
                return;
            drawImage(g, getImage("icon"), r.X + 2, r.Y + 2, r.Height - 4, r.Height - 4, false);
            r.X += r.Height;
            r.Width -= r.Height;
        }
    }
}

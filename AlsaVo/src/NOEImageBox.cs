/*
 * Draws an image inside the widget's absolute bounds, from either an unmanaged byte buffer (data
 * plus size) or a uri. Work is done only while the widget is visible and marked changed or redraw.
 * A buffer is written to a temporary file, loaded as a Bitmap, centred and clipped into imageArea,
 * drawn, and the file is then deleted. A uri is loaded asynchronously by a hidden PictureBox. When
 * that load completes, OnLoadCompleted stores the image, sets hasChanged and refreshes the screen,
 * so the following paint draws it. hide repaints the container background over the last imageArea.
 */
using System;
using System.Drawing;

using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace AlsaVo
{
    public class NOEImageBox : NOEWidget
    {
        public const byte PNG = 0;
        public const byte JPEG = 1;
        public const byte NGG = 2;

        protected byte _format;
        public uint _size;
        public IntPtr _data;
        public IntPtr _append;

        public string _uri;

        public Bitmap image;
        protected Rectangle imageArea;

        public PictureBox pictureBox;



        public byte format
        {
            get { return _format; }
            // Any value other than the three constants is ignored and the previous format is kept.
            set { if ((value == NOEImageBox.PNG) || (value == NOEImageBox.JPEG) || (value == NOEImageBox.NGG)) { _format = value; } }
        }
        public uint size
        {
            get { return _size; }
            set { _size = value; }
        }
        public IntPtr data
        {
            get { return _data; }
            set { _data = value; }
        }
        public IntPtr append
        {
            get { return _append; }
            set { _append = value; }
        }
        public string uri
        {
            get { return _uri; }
            set { _uri = value; }
        }



        public override void hide(Graphics g)
        {
            if (painted)
            {
                // imageArea still holds the rectangle from the last draw, so only that region gets
                // the background again.
                container.drawBackground(g, imageArea);
                base.hide(g);
            }
        }



        public override void paint(Graphics g)
        {
            if (_visible)
            {
                if ((_hasChanged) || (_redraw))
                {
                    string filename;

                    if (data != IntPtr.Zero)
                    {     // local file
                        // The temporary name is per object, relative to the working directory; for
                        // example, objectid 7 with JPEG gives "./temp7.jpg" on a slash-separated
                        // system.
                        filename = "." + Path.DirectorySeparatorChar + "temp" + objectid.ToString();
                        switch (format)
                        {
                            case NOEImageBox.JPEG: filename = filename + ".jpg"; break;
                            case NOEImageBox.NGG: filename = filename + ".ngg"; break;
                            default: filename = filename + ".png"; break;
                        }

                        try
                        {
                            FileStream fr = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write);
                            byte[] Bytes = new byte[size];

                            // Copies exactly size bytes from the unmanaged pointer, so the buffer
                            // behind data must hold at least size bytes.
                            Marshal.Copy(data, Bytes, 0, (int)size);

                            fr.Write(Bytes, 0, (int)size);
                            fr.Close();

                            image = new Bitmap(filename);
                            if (image != null)
                            {
                                // Centres horizontally when half the widget width exceeds half the
                                // image width, and otherwise aligns left. Example: absoluteX 10,
                                // width 100, image 40 gives 50 > 20, so X = 10 + 50 - 20 = 40. Y
                                // centres within the height minus 6, offset by 1: absoluteY 0,
                                // height 46, image 20 gives Y = 1 + 20 - 10 = 11.
                                imageArea.X = (absoluteWidth / 2 > image.Width / 2) ? absoluteX + absoluteWidth / 2 - image.Width / 2 : absoluteX;
                                imageArea.Y = (1 + (absoluteHeight - 6) / 2 > image.Height / 2) ? (1 + absoluteY + (absoluteHeight - 6) / 2 - image.Height / 2) : 1 + absoluteY;
                                // Width and height are clipped to the widget so a large image is
                                // cut off rather than overflowing.
                                imageArea.Width = (image.Width <= absoluteWidth) ? image.Width : absoluteWidth;
                                imageArea.Height = (image.Height <= absoluteHeight) ? image.Height : absoluteHeight;

                                NOEGraphics.drawImage(g, image, imageArea.X, imageArea.Y, imageArea.Width, imageArea.Height, false);
                                // Disposing the Bitmap releases its hold on the file, so
                                // File.Delete can remove it.
                                image.Dispose();

                                File.Delete(filename);
                            }
                        }
                        catch (Exception exc)
                        {
                            NOEManager.trace.add_trace("unable to load image -> exception: " + exc.ToString());
                        }
                    }
                    else if (uri != "")
                    {   // remote file
                        // Setting the same location again while it loads throws under Mono.
                        if (pictureBox.ImageLocation != uri)
                            pictureBox.ImageLocation = uri;
                        // A null image means no completed load has been stored yet, so a load is
                        // started. A non-null image was set by OnLoadCompleted and is drawn
                        // directly.
                        if (image == null)
                        {
                            try
                            {
                                // LoadAsync returns at once, so Image is usually not ready on this
                                // pass. Drawing then happens on the repaint triggered by
                                // OnLoadCompleted.
                                pictureBox.LoadAsync();
                                // The PictureBox serves only as a loader and is never shown.
                                pictureBox.Visible = false;
                                image = (Bitmap)pictureBox.Image;
                                if (image != null)
                                {
                                    imageArea.X = (absoluteWidth / 2 > image.Width / 2) ? absoluteX + absoluteWidth / 2 - image.Width / 2 : absoluteX;
                                    imageArea.Y = (1 + (absoluteHeight - 6) / 2 > image.Height / 2) ? (1 + absoluteY + (absoluteHeight - 6) / 2 - image.Height / 2) : 1 + absoluteY;
                                    imageArea.Width = (image.Width <= absoluteWidth) ? image.Width : absoluteWidth;
                                    imageArea.Height = (image.Height <= absoluteHeight) ? image.Height : absoluteHeight;
                                    NOEGraphics.drawImage(g, image, imageArea.X, imageArea.Y, imageArea.Width, imageArea.Height, false);
                                }
                            }
                            catch (Exception exc)
                            {
                                NOEManager.trace.add_trace("unable to load image -> exception: " + exc.ToString());
                            }
                        }
                        else
                        {
                            imageArea.X = (absoluteWidth / 2 > image.Width / 2) ? absoluteX + absoluteWidth / 2 - image.Width / 2 : absoluteX;
                            imageArea.Y = (1 + (absoluteHeight - 6) / 2 > image.Height / 2) ? (1 + absoluteY + (absoluteHeight - 6) / 2 - image.Height / 2) : 1 + absoluteY;
                            imageArea.Width = (image.Width <= absoluteWidth) ? image.Width : absoluteWidth;
                            imageArea.Height = (image.Height <= absoluteHeight) ? image.Height : absoluteHeight;
                            NOEGraphics.drawImage(g, image, imageArea.X, imageArea.Y, imageArea.Width, imageArea.Height, false);
                        }
                        // Clearing the image after every remote pass means a later change or
                        // redraw starts another LoadAsync rather than reusing this bitmap.
                        image = null;
                    }
                }
            }
            // The base paint runs whether or not this widget drew anything.
            base.paint(g);
        }
        /// <summary>
        /// Registered in the constructor for the PictureBox's LoadCompleted event. Setting
        /// hasChanged makes the next paint take the remote branch with image already set.
        /// </summary>
        void OnLoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            image = (Bitmap)pictureBox.Image;

            hasChanged = true;
            NOEManager.screen.Refresh();
        }
        public override void Dispose()
        {
            image = null;
            // Cancels any pending load before the control is disposed.
            pictureBox.CancelAsync();
            pictureBox.Dispose();

            base.Dispose();
        }


        public NOEImageBox(ushort ___OBJECTID, ushort __anchorid)
            : base(___OBJECTID, __anchorid)
        {
            imageArea = new Rectangle(0, 0, 0, 0);
            image = null;

            _cycling_time = 10;  // to paint widget soon

            _format = 0;
            _size = 0;
            // new IntPtr() equals IntPtr.Zero, so paint skips the buffer branch until data is
            // assigned.
            _data = new IntPtr();
            _uri = "";
            pictureBox = new PictureBox();
            pictureBox.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnLoadCompleted);        
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using AlsaVo;

namespace AlsaVo
{
    /// <summary>
    /// This class is to create distant labels associate with their aom id
    /// and for easy management
    /// </summary>
    public  class AomInfos
    {

        private ushort objid;
        private ArrayList[] bmp_list;
        private Label[] label_items;
        private PictureBox[] Picture_items;
        protected bool _animatedIcons;

        /// <summary>
        /// Only bmp_list is sized here. Labels and picture boxes stay null until createLabels and
        /// create_picturebox run, and create_picturebox fills bmp_list up to its own count, which
        /// must not exceed this one.
        /// </summary>
        public AomInfos(ushort id, int count)
        {
            objid = id;
            _animatedIcons = false;
            bmp_list = new ArrayList[count];
        }

        public ushort getObjid()
        {
            return objid;
        }

        public ArrayList[] getBmp_List()
        {
            return bmp_list;
        }

        public void setBmp_List(ArrayList[] val)
        {
            bmp_list = val;
        }

        public Label[] getLabels()
        {
            return label_items;
        }

        public void setLabels(Label[] val)
        {
            label_items = val;
        }

        public PictureBox[] getPictureBoxes()
        {
            return Picture_items;
        }

        public void setPictureBoxes(PictureBox[] val)
        {
            Picture_items = val;
        }

        public void destroyLabels()
        { 
            // createLabels must have run first, or label_items is null here. Disposing each label
            // also removes it from the control it was added to.
            for(int i=label_items.Length,j=0;j<i;j++)
            {
                label_items[j].Dispose();
            }        
            label_items = null;
        
        }

        public void createLabels(int count)
        {
            label_items = new Label[count];

            // The index is a byte, so count must be at most 255. At 256 or more, i wraps from 255
            // to 0 and the loop never ends.
            for (byte i = 0; i < count; i++)
            {
                label_items[i] = new Label();

                label_items[i].UseMnemonic = false;
                label_items[i].BackColor = Color.Transparent;

                // Rainbow is tested first, so it wins when the dark theme is also on.
                if (NOEManager.is_rainbow_activated())
                {
                    label_items[i].ForeColor = Color.FromArgb(0, 133, 202);

                }
                else if (NOEManager.is_dark_activated())
                {
                    label_items[i].ForeColor = Color.FromArgb(38, 38, 38);
                }
                else
                {
                    label_items[i].ForeColor = Color.Black;
                }

                // Either the malvoyant theme or the blind option is enough to make the labels
                // bold.
                if (NOEManager.is_malvoyant_activated() || NOEManager.getStaticThis().blind_option)
                {

                    label_items[i].Font = new System.Drawing.Font(NOEManager.fontBold,
                    NOEManager.getStaticThis().Font.Style | System.Drawing.FontStyle.Bold);
                    
                }
                else
                {
                    label_items[i].Font = new System.Drawing.Font(NOEManager.fontRegular, NOEManager.getStaticThis().Font.Style);
                }
                

                label_items[i].Name = "label" + Convert.ToString(i);
                // The handler is bound on the static AomUserControl instance, so creating it fails
                // unless that instance is an Aom_keyboard.
                label_items[i].MouseDown += new MouseEventHandler((AomUserControl.getStaticThis() as Aom_keyboard).myLabelEvent_KeyClick);
            }
        }

        public void set_label_parameters(uint index, int x, int y, string text, bool visible)
        {
            label_items[index].Text = text;
            // The width is the space left beside the keys, e.g. 200 - 50 - 4 = 146. The height is
            // a fourteenth of height_aomel, e.g. 280 / 14 = 20.
            label_items[index].SetBounds(x, y, AomUserControl.width_aomel - AomUserControl.width_aom - 4, AomUserControl.height_aomel / 14);
            // The flag is applied inverted: passing true hides the label.
            label_items[index].Visible = !visible;

            AomUserControl.getStaticThis().Controls.AddRange(new System.Windows.Forms.Control[] {

                label_items[index]
            });


        }
        /// <summary>
        /// count_items is a byte, so at most 255 boxes. It must not exceed the count given to the
        /// constructor, because bmp_list is indexed with it.
        /// </summary>
        public void create_picturebox(byte count_items)
        {
            Picture_items = new PictureBox[count_items];

            ArrayList.Synchronized(bmp_list);

            for (byte i = 0; i < count_items; i++)
            {
                bmp_list[i] = new ArrayList();

                Picture_items[i] = new PictureBox();

                Picture_items[i].Name = "picture" + Convert.ToString(i);
                Picture_items[i].BackColor = Color.Transparent;
                // Boxes start with zero size and stay that way until set_picture_show places them.
                Picture_items[i].SetBounds(0, 0, 0, 0);
                
                AomUserControl.getStaticThis().Controls.AddRange(new System.Windows.Forms.Control[] {

                Picture_items[i]});
                Picture_items[i].MouseDown += new MouseEventHandler((AomUserControl.getStaticThis() as Aom_keyboard).myPictureEvent_KeyClick);
            }
        }

        public void set_picture_show(uint index, System.Drawing.Bitmap bmp, int x, int y, int width_icon, int height_icon)
        {

            Picture_items[index].Visible = true;

            // A scaled copy is made, so the caller keeps ownership of bmp.
            Bitmap bmpResult = new Bitmap(bmp,
            width_icon,
            height_icon);

            Picture_items[index].SetBounds(x, y,
            width_icon,
            height_icon);

            // The box owns its current image. Disposing the previous one on each refresh keeps GDI
            // handles from piling up.
            if (Picture_items[index].Image != null)
            {
                Picture_items[index].Image.Dispose();
            }

            Picture_items[index].Image = bmpResult;

        }

        public void clear_picture(uint index)
        {

            if (Picture_items[index].Image != null)
            {
                Picture_items[index].Image.Dispose();
            }

            Picture_items[index].Image = null;
            Picture_items[index].Visible = false;

        }

        public void setControlsVisible(bool val)
        {
            // Sets whichever collections have been created so far.
            if(Picture_items!=null)
            {
                for(int i=0;i<Picture_items.Length;i++)
                {
                    Picture_items[i].Visible = val;
                }
            }
            if (label_items != null)
            {
                for(int i=0;i<label_items.Length;i++)
                {
                    label_items[i].Visible = val;
                }
            }
        }

        public bool animatedIcons
        {
            get { return _animatedIcons; }
            set
            {
                _animatedIcons = value;
                
            }
        }

    }



}

/*
 * Draws a read-only drop-down list in which every entry is painted with a small icon before its
 * text. The entry "free text", matched case-insensitively, gets the pencil image, and every other
 * entry gets the other image. The constructor turns on owner drawing, so OnDrawItem does all item
 * painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIMENIX.Task.Office2PDF.Properties;

namespace BRIMENIX.Task.Office2PDF.ComponentExtension
{
    public class FileCardComboBox : ComboBox
    {
        private IContainer components;

        public FileCardComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // OwnerDrawFixed makes the control raise OnDrawItem for each item at one fixed height
            // instead of drawing the text itself.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when no item is being drawn; then only the base handler runs.
            if (e.Index != -1)
            {
                Image img = null;

                if (string.Compare(Items[e.Index].ToString(), "free text", true) != 0)
                {
                    img = Resources.img_2x;
                }
                else
                {
                    img = Resources.img_pencil;
                }

                Font font = Font;
                
                Brush highlight, highlightText;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    highlight = SystemBrushes.Highlight;
                    highlightText = SystemBrushes.HighlightText;
                }
                else
                {
                    highlight = SystemBrushes.Window;
                    highlightText = SystemBrushes.WindowText;
                    
                }

                e.Graphics.FillRectangle(highlight, e.Bounds);
                e.Graphics.DrawImage(img, e.Bounds.Location.X + 2, e.Bounds.Location.Y + 2);
                // The text starts at X + image width + 2, which is where the image drawn at X + 2
                // ends. The text keeps the item's top edge, while the image sits 2 pixels lower.
                e.Graphics.DrawString(Items[e.Index].ToString(), font, highlightText, e.Bounds.Location.X + img.Width+2, e.Bounds.Location.Y);
            }
            base.OnDrawItem(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}

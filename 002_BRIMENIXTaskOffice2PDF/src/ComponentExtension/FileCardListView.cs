/*
 * Paints a list view whose cells each show an icon before their text, picking the icon by whether
 * the text is one of the names passed to InitializeListView. It also recolours the first two
 * columns of each row as the row is selected or deselected. InitializeListView has to run before
 * the first row is painted, because OnDrawSubItem reads Variables on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIMENIX.Task.Office2PDF.Properties;

namespace BRIMENIX.Task.Office2PDF.ComponentExtension
{
    public class FileCardListView : ListView
    {
        public List<string> Variables;
        private IContainer components;

        public FileCardListView()
        {
            // OwnerDraw routes the painting of cells and headers through the overrides below.
            OwnerDraw = true;
        }

        public void InitializeListView(List<string> _variables)
        {
            Variables = _variables;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            Image img = null;

            // This is an exact, case-sensitive match against the stored names: a listed name gets
            // img_2x, and any other text gets the pencil image.
            if (Variables.Contains(e.SubItem.Text))
            {
                img = Resources.img_2x;
            }
            else
            {
                img = Resources.img_pencil;
            }

            e.DrawBackground();
            // Clearing DrawDefault stops the control from painting the cell over the icon and text
            // drawn here.
            e.DrawDefault = false;
            e.Graphics.DrawImage(img, e.SubItem.Bounds.Location.X + 2, e.SubItem.Bounds.Location.Y + 2);
            using (var brush = new SolidBrush(e.SubItem.ForeColor))
                e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, brush, e.SubItem.Bounds.Location.X + img.Width+2, e.SubItem.Bounds.Location.Y);

            // Per-subitem BackColor and ForeColor are ignored while the item style covers its
            // subitems, so this is switched off once for each item.
            if (e.Item.UseItemStyleForSubItems)
                e.Item.UseItemStyleForSubItems = false;

            // Colours are set for columns 0 and 1 only, so every item needs at least two subitems.
            // They take effect on the next paint, not this one. Setting a colour repaints the item,
            // so they are set only when they change, or painting never ends.
            Color back = e.Item.Selected ? Color.FromArgb(51, 153, 255) : Color.FromArgb(255, 255, 255);
            if (e.Item.SubItems[0].BackColor != back || e.Item.SubItems[1].BackColor != back)
            {
                if (e.Item.Selected)
                {
                    e.Item.SubItems[0].BackColor = Color.FromArgb(51, 153, 255);
                    e.Item.SubItems[0].ForeColor = Color.FromArgb(255, 255, 255);
                    e.Item.SubItems[1].BackColor = Color.FromArgb(51, 153, 255);
                    e.Item.SubItems[1].ForeColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    e.Item.SubItems[0].BackColor = Color.FromArgb(255, 255, 255);
                    e.Item.SubItems[0].ForeColor = Color.FromArgb(0, 0, 0);
                    e.Item.SubItems[1].BackColor = Color.FromArgb(255, 255, 255);
                    e.Item.SubItems[1].ForeColor = Color.FromArgb(0, 0, 0);
                }
            }

            base.OnDrawSubItem(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Column headers keep the system's own look.
            e.DrawDefault = true;

            base.OnDrawColumnHeader(e);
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

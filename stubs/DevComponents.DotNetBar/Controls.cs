/*
 * Stand-in for the DevComponents.DotNetBar UI library, which no package registry serves: the
 * controls the program places on its screens, each built on System.Windows.Forms with only the
 * members that the program calls. Colour and style settings are kept as plain properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { OrangeWithBackground, Office2007WithBackground, Blue, Flat }
    public enum eImagePosition { Left, Top }
    public enum eBackgroundImagePosition { Stretch, Center, Right, Tile }
    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText, BarDockedBorder, ItemText }
    public enum eDotNetBarStyle { Office2003, Office2007 }

    public class ColorScheme
    {
        public int DockSiteBackColorGradientAngle { get; set; }
    }

    /// <summary>
    /// A push button that shows its Text and Image.
    /// </summary>
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();

        private eImagePosition imagePosition;
        public eImagePosition ImagePosition
        {
            get { return imagePosition; }
            set
            {
                imagePosition = value;
                TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }
    }

    public class LabelX : Label
    {
    }

    public class ItemStyleColor
    {
        public byte Alpha { get; set; }
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        private readonly Control owner;
        private Image backgroundImage;
        private eBackgroundImagePosition backgroundImagePosition;

        public ItemStyle(Control owner)
        {
            this.owner = owner;
        }

        public StringAlignment Alignment { get; set; }
        public ItemStyleColor BackColor1 { get; } = new ItemStyleColor();
        public ItemStyleColor BackColor2 { get; } = new ItemStyleColor();
        public ItemStyleColor BorderColor { get; } = new ItemStyleColor();
        public ItemStyleColor ForeColor { get; } = new ItemStyleColor();
        public int GradientAngle { get; set; }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; owner.Invalidate(); }
        }

        public eBackgroundImagePosition BackgroundImagePosition
        {
            get { return backgroundImagePosition; }
            set { backgroundImagePosition = value; owner.Invalidate(); }
        }
    }

    /// <summary>
    /// A panel that paints Style.BackgroundImage where Style.BackgroundImagePosition puts it.
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            Style = new ItemStyle(this);
            ResizeRedraw = true;
        }

        public Color CanvasColor { get; set; }
        public ItemStyle Style { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = Style.BackgroundImage;
            if (image == null)
            {
                return;
            }
            Rectangle area = ClientRectangle;
            switch (Style.BackgroundImagePosition)
            {
                case eBackgroundImagePosition.Tile:
                    using (TextureBrush brush = new TextureBrush(image))
                    {
                        e.Graphics.FillRectangle(brush, area);
                    }
                    break;
                case eBackgroundImagePosition.Center:
                    e.Graphics.DrawImage(image, (area.Width - image.Width) / 2, (area.Height - image.Height) / 2, image.Width, image.Height);
                    break;
                case eBackgroundImagePosition.Right:
                    e.Graphics.DrawImage(image, area.Width - image.Width, (area.Height - image.Height) / 2, image.Width, image.Height);
                    break;
                default:
                    e.Graphics.DrawImage(image, area);
                    break;
            }
        }
    }

    public class RibbonPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    public class DockSite : Control
    {
    }

    public class Office2007Form : Form
    {
    }

    /// <summary>
    /// A message box whose text may break lines with the markup tag &lt;br/&gt;.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text.Replace("<br/>", Environment.NewLine));
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// A combo box that draws its own items' text when the owner-draw mode is set.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

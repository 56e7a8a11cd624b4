/*
 * Picture box that acts as a button by prerendering two faces from its Image. The up face has a
 * glyph or text centered on the scaled image; the down face shifts everything 2 pixels over the
 * background. Setting ZScale sizes the control and renders both faces, and toggling Enabled
 * renders them again with grey text. Mouse handlers swap faces by drawing straight onto the
 * control, holding capture while pressed. Entering starts a thread timer that fades in an
 * underline, placed by the position and size the last rendering stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace BrinoVik
{
public class PictureButton : PictureBox
{
    #region Private Members

    /// <summary>
    /// Fires on a thread-pool thread every 50 ms while the pointer hovers; every path that ends the
    /// hover disposes it and sets it to null.
    /// </summary>
    private System.Threading.Timer hoverTimer;
    private Image up, down, glyph;
    private string text;
    /// <summary>
    /// Top-left corner of the glyph or text on the up face, left by the last rendering and reused
    /// for the down face and the hover underline.
    /// </summary>
    private int xpos, ypos;
    /// <summary>
    /// Alpha of the hover underline: it starts at 1 and grows by 20 per timer tick.
    /// </summary>
    private float hoverAnimationStage1;
    private bool buttonIsDown;
    private float scale;
    private SizeF size;

    #endregion

    #region Properties

    /// <summary>
    /// Text. Reads as "" when set to null (a glyph-only button), as a control's text does; the
    /// window system is handed this value when the button's window is made.
    /// </summary>
    [Browsable(true)]
    public override string Text
    {
        get {return text == null ? "" : text;}
        set { text = value;}
    }

    /// <summary>
    /// Max text length string
    /// </summary>
    [Browsable(true)]
    public string MaxTextLength
    {
        get {return maxTextLength;}
        set { maxTextLength = value;}
    }

    /// <summary>
    /// Sample string that sets the automatic font size: the font grows or shrinks until this string
    /// spans 65% to 75% of the button width, and the real text is then drawn at that size.
    /// </summary>
    private string maxTextLength = "ABCDEFG";

    /// <summary>
    /// Glyph
    /// </summary>
    [Browsable(true)]
    public Image Glyph
    {
        get {return glyph;}
        // Null is ignored, so once a glyph is set the button cannot fall back to text through this
        // property.
        set {if (value != null) glyph = value;}
    }

    /// <summary>
    /// Down button image
    /// </summary>
    public Image Down
    {
        get {return down;}
        set {if (value != null) down = value;}
    }

    /// <summary>
    /// Scale
    /// </summary>
    public float ZScale
    {
        get {return scale;}
        // Image must be set before this. scale starts at 0, and generation with 0 draws no
        // faces. For example, a 64x32 image at 1.5 gives a 96x48 button.
        set {scale = value;
            Size s = new Size((int)(Image.Width * scale), (int)(Image.Height * scale));
            Width = s.Width;
            Height = s.Height;

            GenerateButtonImages();}
    }
    /// <summary>
    /// UserFont
    /// </summary>
    public Font UserFont
    {
        get {return userFont;}
        // Only stores the font; the faces keep the old one until GenerateButtonImages runs again.
        // A user font is never disposed here.
        set {if (userFont != value)
                userFont = value;}
    }

    private Font userFont = null;
    private float baseFontSize = 10;

    /// <summary>
    /// Enabled
    /// </summary>
    public new bool Enabled
    {
        get {return base.Enabled;}
        // Re-renders only on an actual change. Because this property hides the base one rather
        // than overriding it, a change made through a Control reference skips the re-rendering.
        set {if (base.Enabled != value)
                {
                    base.Enabled = value;
                    GenerateButtonImages();
                    Refresh();
                }
            }
    }

    #endregion

    #region Con(De)structors

    /// <summary>
    /// Constructor
    /// </summary>
    public PictureButton()
    {
        SizeMode = PictureBoxSizeMode.AutoSize;
        Width = 100;
        Height = 32;
    }

    #endregion

    /// <summary>
    /// The base painting is not called, so the raw Image is never shown. Without an Image, a
    /// translucent cross with the text marks the empty button.
    /// </summary>
    protected override void OnPaint(PaintEventArgs pe)
    {
        // Is image not there or was overloaded?
        if (Image == null)
        {
            // Draw diagonal cross
            Color crossColor = Color.FromArgb(128,255,1,252);
            Pen crossPen = new Pen(crossColor, 5);
            Font font = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Pixel);
            
            pe.Graphics.DrawRectangle(crossPen,pe.ClipRectangle);
            pe.Graphics.DrawLine(crossPen, 0, 0, Width, Height);
            pe.Graphics.DrawLine(crossPen, Width, 0, 0, Height);
            pe.Graphics.DrawString(text, font, 
                new SolidBrush(Color.Yellow), 5, 5);
        }
        else
            // Draw ourself as a plain button
            DrawUp(pe.Graphics);
    }

    /// <summary>
    /// Generates two new buttons from the base Image and text
    /// </summary>
    public void GenerateButtonImages()
    {
        if (Image == null)
            return;

        // Generate the button
        Font font;
        // An automatic font is created here and disposed at the end; a UserFont belongs to the
        // caller.
        if (userFont == null)
            font = new Font("Arial", baseFontSize,FontStyle.Bold, GraphicsUnit.Pixel);
        else
            font = userFont;

        SolidBrush brush;
        // Sizes truncate: a 50x25 image at scale 1.5 gives 75x37. While scale is still 0,
        // rendering stops and any earlier faces stay.
        Size s = new Size((int)(Image.Width * scale), (int)(Image.Height * scale));
        if (s.Width <= 0 || s.Height <= 0)
        {
            if (userFont == null)
                font.Dispose();
            return;
        }
        Width = s.Width;
        Height = s.Height;

        if (Enabled)
            brush = new SolidBrush(Color.Black);
        else
            brush = new SolidBrush(Color.Gray);

        // 32 bpp: Mono's double-buffered PictureBox draws no 24 bpp bitmap.
        up = new Bitmap(s.Width, s.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        Graphics g = Graphics.FromImage(up);

        g.DrawImage(Image,0,0,s.Width, s.Height);
        if (glyph != null)
        {
            // The glyph scales with the button and sits centered, 2 pixels low: a 16x16 glyph at
            // scale 2 on a 128x64 face becomes 32x32 at (48, 18).
            size = new Size((int)(glyph.Size.Width*scale), (int)(glyph.Size.Height*scale));
            xpos = ((int)(s.Width - size.Width)) / 2;
            ypos = ((int)((s.Height - size.Height) / 2) + 2);
            g.DrawImage(glyph, xpos, ypos, size.Width, size.Height);
        }
        else
            if (text != null)
            {
                if (userFont == null)
                {
                    size = g.MeasureString(maxTextLength, font);

                    // Resize font to look good across the board
                    float fontSize = baseFontSize;
                    // The font changes by one pixel size per step. With the sample 50 pixels wide
                    // on a 100-pixel button (ratio 0.5), it grows until the ratio reaches 0.65; a
                    // ratio above 0.75 shrinks it instead.
                    if ((float)size.Width / (float)(s.Width) < 0.65f)
                    {
                        while ((float)size.Width / (float)(s.Width) < 0.65f)
                        {
                            font.Dispose();
                            fontSize += 1;
                            font = new Font("Arial", fontSize,FontStyle.Bold, GraphicsUnit.Pixel);
                            size = g.MeasureString(maxTextLength, font);
                        }
                    }
                    else
                    {
                        while ((float)size.Width / (float)(s.Width) > 0.75f)
                        {
                            font.Dispose();
                            fontSize -= 1;
                            font = new Font("Arial", fontSize,FontStyle.Bold, GraphicsUnit.Pixel);
                            size = g.MeasureString(maxTextLength, font);
                        }
                    }
                }

                // The actual text is centered with the chosen font, 2 pixels low. Text wider than
                // the face gives a negative xpos and is clipped on both sides.
                size = g.MeasureString(text, font);
                xpos = ((int)(s.Width - size.Width)) / 2;
                ypos = ((int)((s.Height - size.Height) / 2) + 2);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                g.DrawString(text, font, brush, xpos, ypos);
            }
        // Check to see if this buttons name is a DrawingPanel toolbox button if so draw a line for disabled buttons
        if (Name == "zoomIn" || Name == "zoomOut" || Name == "zoomFit" || Name == "zoom1to1" || Name == "rotateLeft" || Name == "rotateRight")
        {
            if (!Enabled)
            {
                for (int h = 4; h < up.Height - 4; h++)
                {
                    for (int v = 4 ; v < up.Width - 4;v++)
                    {
                        Color color = ((Bitmap)up).GetPixel(v,h);
                        
                        if (((color.R  < 64) && (color.G < 64)) & (color.B < 64))
                            g.FillRectangle(brush,v,h,1,1);
                    }
                }
             }
         }
        // Draw the glyph or text

        down = new Bitmap(s.Width, s.Height);
        Graphics g2 = Graphics.FromImage(down);

        // The down face starts from the control's background and then draws the full-size image
        // offset by 2 pixels, so the image's right and bottom 2 pixels fall outside the bitmap.
        if (BackgroundImage != null)
        {
            g2.DrawImageUnscaled(BackgroundImage, 0, 0);
        }
        else
        {
            g2.Clear(this.BackColor);
        }

        g2.DrawImage(Image, 2, 2, s.Width, s.Height);
        if (glyph != null)
            g2.DrawImage(glyph, xpos+2, ypos+2, size.Width, size.Height);
        else
        {
            g2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            g2.DrawString(text, font, brush, xpos+2, ypos+2);
        }
        brush.Dispose();

        if (userFont == null)
            font.Dispose();

        g.Dispose();
        g2.Dispose();
    }

    #region Overload mouse Events

    protected override void OnClick(EventArgs e)
    {
        DrawUp();
        Capture = false;
        buttonIsDown = false;
        base.OnClick(e);
    }

    /// <summary>
    /// Pressing stops the hover animation and captures the mouse so that moves outside the bounds
    /// still arrive. The base is not called, so MouseDown subscribers are not notified.
    /// </summary>
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
        if (hoverTimer != null)
        {
            hoverTimer.Dispose();
            hoverTimer = null;
        }
        Capture = true;
        buttonIsDown = true;
        DrawDown();
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
        DrawUp();
        Capture = false;
        buttonIsDown = false;

    }

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
        if (buttonIsDown)
        {
            if (e.X >= 0 && e.Y >= 0 && e.X < Width && e.Y < Height)
                DrawDown();
            else
                DrawUp();
        }
        else
        {
            // Unpressed moves outside the bounds arrive only under capture; they end the hover the
            // same way OnMouseLeave does.
            if (e.X >= 0 && e.Y >= 0 && e.X < Width && e.Y < Height)
                return;

            hoverAnimationStage1 = 1;

            if (hoverTimer != null)
            {
                hoverTimer.Dispose();
                hoverTimer = null;
            }
            Capture = false;
            Invalidate();
        }
    }
    #endregion

    #region Drawing functions

    /// <summary>
    /// Draws outside the paint cycle, so the face shows at once; the next repaint draws the up face
    /// through OnPaint.
    /// </summary>
    private void DrawUp()
    {
        Graphics g;
        g = CreateGraphics();
        DrawUp(g);
        g.Dispose();
    }
    private void DrawDown()
    {
        if (down == null)
            return;
        Graphics g;
        g = CreateGraphics();
        g.DrawImageUnscaled(down, 0, 0);
        g.Dispose();
    }

    private void DrawUp(Graphics g)
    {
        if (up == null)
            return;
        g.DrawImageUnscaled(up, 0, 0);
    }

    #endregion

    #region Highlighting
    /// <summary>
    /// Timer callback, run off the UI thread. Alpha climbs 21, 41, ... 241 over twelve ticks; on
    /// the next tick the timer is stopped, the stage is reset to 1, and a nearly clear line is
    /// drawn.
    /// </summary>
    public void AnimateHover(Object state)
    {
        try
        {
            Graphics g = CreateGraphics();
            int lowRange = 0, highRange = 255;
            float stepSize = 20;
            if (hoverAnimationStage1 >= highRange - stepSize)
            {
                if (hoverTimer != null)
                {
                    hoverTimer.Dispose();
                    hoverTimer = null;
                }
                hoverAnimationStage1 = 1;
            }
            else
                hoverAnimationStage1 += stepSize;

            Color c1 = Color.FromArgb((int)hoverAnimationStage1, 0,0,0);
            Pen p1 = new Pen(c1, 1);

            // The underline runs along the bottom of the last glyph or text box, inset one pixel
            // at each end.
            g.DrawLine(p1, xpos + 1, ypos + size.Height - 2, xpos + size.Width - 1, ypos + size.Height - 2);
            g.Dispose();
        }
        catch
        {
            if (hoverTimer != null)
            {
                hoverTimer.Dispose();
                hoverTimer = null;
            }
        }
    }
    #endregion

    #region Hover Timer

    protected override void OnMouseEnter(EventArgs e)
    {
        // The leave event arrives without capturing the mouse; a capture held while the button is
        // hidden or moved from under the pointer would take the next click anywhere.
        TimerCallback t = new TimerCallback(AnimateHover);
        hoverTimer = new System.Threading.Timer(t, null, 0 , 50);
    }


    protected override void OnMouseLeave(EventArgs e)
    {
        hoverAnimationStage1 = 1;

        if (hoverTimer != null)
        {
            hoverTimer.Dispose();
            hoverTimer = null;
        }
        Capture = false;
        Invalidate();
    }


    #endregion

    #region Destructor
    /// <summary>
    /// Destructor override trapping a stray timer
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (hoverTimer != null)
            {
                hoverTimer.Dispose();
                hoverTimer = null;
            }
            Capture = false;
        }
        base.Dispose(disposing);
    }
    #endregion

}
}

/*
 * Shows a borderless, topmost, centered splash image that fades in from full transparency. The
 * constructor starts a timer after InitializeComponent has set Opacity to 0, and each tick raises
 * opacity until Form caps it at 1.0. The timer is disposed together with the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
public class SplashForm : Form
{
    private Timer fadeTimer;

    private IContainer components = null;

    public SplashForm()
    {
        this.InitializeComponent();
        fadeTimer = new Timer();
        fadeTimer.Tick += new EventHandler(this.FadeTimer_Tick);
        // A 1 ms interval only asks for the fastest ticks; WinForms timer ticks arrive through the
        // message loop at the system timer's resolution, so the fade takes longer than 37 ms.
        fadeTimer.Interval = 1;
        fadeTimer.Start();
    }

    /// <summary>
    /// Each tick raises opacity by 0.027, so full opacity takes about 37 ticks (37 × 0.027 ≈ 1.0).
    /// Form.Opacity is capped at 1.0; the timer runs until the form is disposed.
    /// </summary>
    private void FadeTimer_Tick(object sender, EventArgs args)
    {
        base.Opacity += 0.027;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        // Disposing the timer stops it, so no tick reaches the disposed form.
        if (disposing)
        {
            fadeTimer.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
        base.SuspendLayout();
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
        this.BackgroundImageLayout = ImageLayout.Stretch;
        base.ClientSize = new Size(492, 277);
        base.ControlBox = false;
        base.DoubleBuffered = true;
        base.FormBorderStyle = FormBorderStyle.None;
        base.Icon = (Icon)resources.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "FormSplash";
        base.Opacity = 0.0;
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "FormSplash";
        base.TopMost = true;
        base.ResumeLayout(false);
    }
    /// <summary>
    /// These static members each wrap one framework call and add no logic of their own.
    /// </summary>
    internal static Timer CreateTimer()
    {
        return new Timer();
    }

    internal static void AddTickHandler(Timer timer, EventHandler handler)
    {
        timer.Tick += handler;
    }

    internal static void SetTimerInterval(Timer timer, int interval)
    {
        timer.Interval = interval;
    }

    internal static void StartTimer(Timer timer)
    {
        timer.Start();
    }

    internal static double GetOpacity(Form form)
    {
        return form.Opacity;
    }

    internal static void SetOpacity(Form form, double opacity)
    {
        form.Opacity = opacity;
    }

    internal static void DisposeResource(IDisposable disposable)
    {
        disposable.Dispose();
    }

    internal static Type ResolveTypeHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static System.ComponentModel.ComponentResourceManager CreateSplashResources(Type type)
    {
        return new System.ComponentModel.ComponentResourceManager(type);
    }

    internal static void BeginControlLayout(Control control)
    {
        control.SuspendLayout();
    }
}

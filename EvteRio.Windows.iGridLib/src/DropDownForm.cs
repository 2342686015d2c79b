using System;
using System.Windows.Forms;
using System.Drawing;

namespace 
    EvteRio.Windows.iGridLib
{
    /// <summary>
    /// A borderless popup window that hosts cell editors. It hides itself whenever it loses
    /// activation, unless SuppressDeactivate is set.
    /// </summary>
    internal class DropDownForm : Form
    {
        /// <summary>
        /// Win32 constants, named as in the Windows API, used with SystemParametersInfo,
        /// AnimateWindow, ShowWindow, window messages and CreateParams.
        /// </summary>
        private const int SPI_GETCOMBOBOXANIMATION = 0x1004;
        private const int SPI_GETMENUFADE = 0x1012;
        private const int SPI_GETDROPSHADOW = 0x1024;

        private const int AW_VER_POSITIVE = 0x4;
        private const int AW_VER_NEGATIVE = 0x8;
        private const int AW_SLIDE = 0x40000;
        private const int AW_BLEND = 0x80000;

        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWNOACTIVATE = 4;

        private const int WM_MOUSEACTIVATE = 0x21;
        private const int WM_NCACTIVATE = 0x86;
        private const int MA_NOACTIVATE = 3;

        private const int WS_POPUP = unchecked((int)0x80000000);
        private const int WS_THICKFRAME = 0x40000;
        private const int WS_EX_TOPMOST = 0x8;
        private const int WS_EX_TOOLWINDOW = 0x80;
        private const int CS_DROPSHADOW = 0x20000;

        private void InitializeForm()
        {
            // The one-pixel padding keeps docked content clear of the border drawn in
            // OnPaintBackground. Sizable sets it back to 0.
            DockPadding.All = 1;
            // Manual placement, so the Location set by the caller is used as given.
            StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Name = "iGFormDropDown";
            this.Deactivate += new System.EventHandler(HandleDeactivate);

        }

        #region Fields
        private Control ownerControl;
        bool slideUpward;
        bool sizable;
        private Form ownerForm;
        private Control redrawTarget;
        private bool restoreActiveForm = true;
        private bool useMenuAnimation = true;
        private bool activateOnShow = true;
        private bool suppressDeactivate;

        #endregion

        #region Constructor
        public DropDownForm()
        {
            InitializeForm();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Hides the drop-down form.
        /// </summary>
        public void HideDropDown()
        {
            Hide();
        }
        /// <summary>
        /// Checks if the show animation is enabled according to the system settings and the own
        /// <see cref="UseMenuAnimation"/> setting.
        /// </summary>
        /// <returns></returns>
        private bool IsShowAnimationEnabled()
        {
            bool enabled = false;
            // first check if the animation is generally enabled on this system
            NativeGdi.SystemParametersInfo(SPI_GETCOMBOBOXANIMATION, 0, ref enabled, 0);

            // ... and then add our own decision
            enabled &= useMenuAnimation;

            return enabled;
        }
        /// <summary>
        /// Checks if the drop shadow is enabled.
        /// </summary>
        /// <returns>Drop shadow enabled/disabled</returns>
        private static bool IsDropShadowEnabled()
        {
            bool enabled = false;
            NativeGdi.SystemParametersInfo(SPI_GETDROPSHADOW, 0, ref enabled, 0);
            return enabled;
        }

        /// <summary>
        /// Determines the animation flags.
        /// </summary>
        /// <returns></returns>
        private int GetAnimationFlags()
        {
            bool menuFade = false;
            NativeGdi.SystemParametersInfo(SPI_GETMENUFADE, 0, ref menuFade, 0);

            // fading menus --> blend
            if (menuFade)
            {
                return AW_BLEND;
            }

            return slideUpward ? AW_SLIDE | AW_VER_NEGATIVE : AW_SLIDE | AW_VER_POSITIVE;

        }

        /// <summary>
        /// Shows the form, activating it only if <see cref="ActivateOnShow"/> is set.
        /// </summary>
        public void ShowDropDown()
        {
            // ShowWindow needs a window handle, so the handle is created first if there is none.
            if (!IsHandleCreated) CreateHandle();
            // Without ActivateOnShow the form appears without taking activation from the window
            // that has it.
            if (activateOnShow)
                NativeGdi.ShowWindow(Handle, SW_SHOWNORMAL);
            else
                NativeGdi.ShowWindow(Handle, SW_SHOWNOACTIVATE);
        }

        #endregion

        #region Protected methods
        /// <summary>
        /// Animates the form when it becomes visible.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                if (IsShowAnimationEnabled())
                {
                    // Runs on every change to visible, after the base handling, and lasts 200 ms.
                    NativeGdi.AnimateWindow(Handle, 200, GetAnimationFlags());
                }
            }

        }

        /// <summary>
        /// Draws a one-pixel border when the form is not sizable.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The one-pixel border matches the padding of 1 used when not sizable. The base method
            // is not called, so no background fill is painted here.
            if (!sizable)
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, 0, 0, Width - 1, Height - 1);
        }

       
        private void HandleDeactivate(object sender, EventArgs e)
        {
            if (!suppressDeactivate)
            {
                // The flag is read before hiding, so a change made while the form hides does not
                // affect this call.
                var prevRestoreActiveForm = restoreActiveForm;

                HideDropDown();

                // The owner form is messaged only while its handle exists, it is not disposed, and
                // it is not the active form.
                if (prevRestoreActiveForm && ownerForm != null && ownerForm.IsHandleCreated && !ownerForm.IsDisposed && ownerForm != ActiveForm)
                {
                    if (redrawTarget != null)
                        redrawTarget.Invalidate();
                    NativeGdi.SendMessage(ownerForm.Handle, WM_NCACTIVATE, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }
        /// <summary>
        /// Prevents the form from being activated by a mouse click unless <see cref="ActivateOnShow"/> is set.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // MA_NOACTIVATE lets the click through but keeps the form from being activated by it.
            if (!activateOnShow && m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }
            base.WndProc(ref m);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The base style is replaced, not extended, so the window has no caption or system
                // border. It gets a thick frame only when sizable.
                cp.Style = WS_POPUP; 

                if (sizable)
                    cp.Style |= WS_THICKFRAME;               
                                                               
                // The extended style is also replaced outright: always topmost and a tool window.
                cp.ExStyle = WS_EX_TOPMOST |
                                WS_EX_TOOLWINDOW;         // Turns off the taskbar thumbnail                

                // The drop-shadow class style needs Windows XP (version 5.1) or later, and it is
                // used only when the system drop-shadow setting is on.
                if (Environment.OSVersion.Version >= new Version(5, 1) && IsDropShadowEnabled())
                {
                    cp.ClassStyle = CS_DROPSHADOW;
                }
                else
                {
                    cp.ClassStyle = 0;
                }
                cp.Parent = IntPtr.Zero; // Set the owner

                return cp;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The control with which the drop-down form is associated.
        /// </summary>
        public Control OwnerControl
        {
            get { return ownerControl; }
            set { ownerControl = value; }
        }

        /// <summary>
        /// Selects the direction of the slide animation when showing the form.
        /// </summary>
        public bool SlideUpward
        {
            get { return slideUpward; }
            set { slideUpward = value; }
        }

        /// <summary>
        /// Determines whether the form has a sizable border.
        /// </summary>
        public bool Sizable
        {
            get { return sizable; }
            set
            {
                // An unchanged value returns early, so the border style and padding are not reset.
                if (value == sizable) return;

                sizable = value;
                if (value)
                {
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.DockPadding.All = 0;
                }
                else
                {
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.DockPadding.All = 1;
                }
            }
        }


        public Size BorderSize
        {
            get
            {
                if (sizable)
                {
                    // The handle is created first so that Size and ClientSize reflect the real
                    // frame.
                    if (!IsHandleCreated) CreateHandle();
                    var windowSize = Size;
                    // Half the difference on each axis. A window of 206 by 156 with a client area
                    // of 200 by 150 gives 3 by 3.
                    return new Size((windowSize.Width - ClientSize.Width) / 2, (windowSize.Height - ClientSize.Height) / 2);
                }
                else
                    return new Size(1, 1);
            }
        }

        public Size MinimumDragSize     
        {
            get
            {
                // Sizable forms use the system minimum window size. Otherwise 2 by 2 covers the
                // two one-pixel borders.
                if (sizable)     
                    return SystemInformation.MinimumWindowSize; else       
                    return new Size(2, 2);
            }
        }  

        /// <summary>
        /// The form whose caption is repainted as active after the drop-down is deactivated.
        /// </summary>
        public Form OwnerForm
        {   
            get { return ownerForm; }
            set { ownerForm = value; }
        }

        /// <summary>
        /// The control invalidated after the drop-down is deactivated.
        /// </summary>
        public Control RedrawTarget
        {
            get { return redrawTarget; }
            set { redrawTarget = value; }
        }

        /// <summary>
        /// Determines whether the owner form's caption is repainted after the drop-down is deactivated.
        /// </summary>
        public bool RestoreActiveForm      
        {
            get { return restoreActiveForm; }
            set { restoreActiveForm = value; }
        }

        /// <summary>
        /// Determines whether the form is animated when shown, if the system allows it.
        /// </summary>
        public bool UseMenuAnimation      
        {
            get { return useMenuAnimation; }
            set { useMenuAnimation = value; }
        }

        /// <summary>
        /// Determines whether the form is activated when shown or clicked.
        /// </summary>
        public bool ActivateOnShow      
        {
            get { return activateOnShow; }
            set { activateOnShow = value; }
        }

        /// <summary>
        /// Determines whether deactivating the form leaves it open.
        /// </summary>
        public bool SuppressDeactivate      
        {
            get { return suppressDeactivate; }
            set { suppressDeactivate = value; }
        }

        #endregion

    }
}

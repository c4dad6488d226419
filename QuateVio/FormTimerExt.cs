/*
 * Hosts a hidden, borderless form whose timers drive a periodic update cycle through a Director
 * instance. When the form is first shown, it loads the tray application and installs pending
 * updates. The cycle timer first fires two minutes after start. It skips the run while a lock file
 * exists in the temp folder; otherwise it switches to an hourly interval, starts the full
 * application process and arms the popup timer. The popup timer later fires once, stops itself and
 * asks the Director to show a new-update popup.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using UpdateReflector;

namespace QuateVio
{
    public class FormTimerExt : Form
    {
        IContainer components;
        Label label1;

        readonly Director _execute = new Director();

        readonly Timer _cycleTimer = new Timer();
        readonly Timer _popupTimer = new Timer();

        //________________________________________________________________ Components Set

        public FormTimerExt()
        {
            InitializeComponent();

            InitializeForm();
        }

        void InitializeForm()
        {
            _cycleTimer.Tick += CycleTimer_Tick;
            // First tick comes two minutes after start; CycleTimer_Tick then switches to the hourly
            // interval.
            _cycleTimer.Interval = 120000; //wait 2 minutes before processing Main Actions
            _cycleTimer.Enabled = true;
            _cycleTimer.Start();

            _popupTimer.Tick += PopupTimer_Tick;
            // 12*55000 is 660000 ms, so the popup appears eleven minutes after CycleTimer_Tick
            // starts this timer.
            _popupTimer.Interval = 12*55000; //60000 = 1 minutes
            _popupTimer.Enabled = true;
            // Enabled is set and then cleared again; the timer stays idle until CycleTimer_Tick
            // starts it.
            _popupTimer.Stop();
        }

        void FormTimerExt_Load(object sender, EventArgs e)
        {
            // Shrinks the form to one pixel in the screen corner and makes it fully transparent,
            // so it stays out of sight while it keeps running and its timers keep ticking.
            this.Width = 1;
            this.Height = 1;
            this.Left = 0;
            this.Top = 0;

            this.Opacity = 0;
        }

        void FormTimerExt_Shown(object sender, EventArgs e)
        {
            _execute.Systray_LoadApplication(true);
            ProcessOpenUpdateFiles();
        }

        void ProcessOpenUpdateFiles()
        {
            _execute.Updates_InstallAllFromInspectorFolder();
        }

        //________________________________________________________________ Events Actions & Maintenance

        void CycleTimer_Tick(object sender, EventArgs e)
        {
            // A skipped run leaves the interval unchanged, so the check repeats two minutes later
            // on the first cycle and an hour later on any later cycle.
            if (File.Exists(Path.Combine(Path.GetTempPath(), "ICCLock.tmp")))
            {
                EventLogger.WriteToSystemEventLog(EventLogEntryType.Information, "Timed service Event > Processcyclus skipped because of package-download in progress");
                return;
            }

            EventLogger.WriteToSystemEventLog(EventLogEntryType.Information, "Timed service Event > Processing Started");

            // Stopping before setting the hourly interval and restarting after the process call
            // makes the next tick come a full hour from here.
            _cycleTimer.Stop();
            _cycleTimer.Interval = 3600000; //1 Hour
            _execute.Winservice_StartFullApplicationProcessAsync();
            _cycleTimer.Start();

            _popupTimer.Start();

            EventLogger.WriteToSystemEventLog(EventLogEntryType.Information, "Timed service Event > Processing Finished");
        }

        void PopupTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the popup one-shot; only the next cycle tick arms it again.
            _popupTimer.Stop();
            _execute.Messenger_ShowPopupNewUpdateAvailable();
        }


        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x80 is the WS_EX_TOOLWINDOW extended window style.
                cp.ExStyle |= 0x80; //make form invisible from alt-tab
                return cp;
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label and the 295 by 26 client size set here are overridden by FormTimerExt_Load,
        /// which shrinks the form to one transparent pixel.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources =
                        new ComponentResourceManager(typeof(FormTimerExt));
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "This form is your SYRETIA Update Timer ( Do not Close! )";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(295, 26);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F,
                                        System.Drawing.FontStyle.Regular,
                                        System.Drawing.GraphicsUnit.Point,
                                        ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            Icon =
                        ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTimerExt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "SYRETIA Updater Timer Service Extension";
            this.Load += new System.EventHandler(this.FormTimerExt_Load);
            this.Shown += new System.EventHandler(this.FormTimerExt_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

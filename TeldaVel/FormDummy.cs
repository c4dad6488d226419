/*
 * Runs an invisible placeholder form that opens the control-center form as soon as it is built and
 * closes itself once that form raises its closed event. Program passes this form to
 * Application.Run, so the application's lifetime follows the control-center form while the dummy
 * stays out of sight.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TeldaVel
{
    public class FormDummy : Form
    {
        /// <summary>
        /// Het Control_Center-formulier.
        /// </summary>
        private UCtrlCenter.FormCtrlCenter _ctrlCenterForm;

        private System.ComponentModel.IContainer components;

        #region Constructor ...

        public FormDummy()
        {
            InitializeComponent();
            InitializeForm();
        }

        #endregion

        #region Initialiseren ...

        private void InitializeForm()
        {
            // Placed at the origin, two pixels square and fully transparent, so the form exists
            // only as a host and is never noticeably shown.
            Location = new System.Drawing.Point(0, 0);
            Size = new System.Drawing.Size(2, 2);
            Opacity = 0;
            OpenControlCenterForm();
        }

        /// <summary>
        /// Closing the dummy ends the message loop that Program started with it.
        /// </summary>
        private void ControlCenterForm_Closed(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }

        private void OpenControlCenterForm()
        {
            // A new form is created only if no open form has the control-center type. Otherwise
            // the field stays null and the early return below skips the event hookup and focusing.
            if (Application.OpenForms.Cast<Form>().All(frm => frm.GetType() != typeof(UCtrlCenter.FormCtrlCenter)))
            {
                _ctrlCenterForm = new UCtrlCenter.FormCtrlCenter(UCtrlCenter.SubForms.ContentForm.Search);
                _ctrlCenterForm.Show();
            }
            
            if (_ctrlCenterForm == null)
                return;

            _ctrlCenterForm.ControlCenterFormClosed += ControlCenterForm_Closed;
            _ctrlCenterForm.BringToFront();
            _ctrlCenterForm.Select();
            _ctrlCenterForm.Focus();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(130, 44);
            ControlBox = false;
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FormDummy";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);
        }

        #endregion
    }
}

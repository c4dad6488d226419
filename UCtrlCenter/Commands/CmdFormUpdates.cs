/*
 * Builds a vertical list of update controls, one per application, inside the updates sub-form, and
 * drives its scrolling. CreateUpdateControls stacks the controls in panelUControls and links each
 * to its release-notes text file in the download folder. It also marks the ones whose version is
 * already installed and sizes the panel to the number of controls added. InitScrollbar then sizes
 * vScrollBar1 from how much taller that panel is than panelBase, and wheel input and
 * MoveControlPanel move the panel. Install requests from any control start a UInstaller here,
 * while download and hide events go to the form itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UControls;
using UShared.Objects;
using UShared.Runtime;

namespace UCtrlCenter.Commands
{
    // ReSharper disable once InconsistentNaming
    internal class CmdFormUpdates
    {
        /// <summary>
        /// The sub-form whose panels, label, picture and scrollbar every method here reads and
        /// changes.
        /// </summary>
        private readonly SubForms.FormUpdates _updateSubForm;


        internal CmdFormUpdates(SubForms.FormUpdates updateSubForm)
        {
            _updateSubForm = updateSubForm;
            
        }





        /// <summary>
        /// Gives the control panel focus and selection, so that mouse wheel messages, which go to
        /// the focused control, reach it.
        /// </summary>
        internal void ActivateFormForScroll() { 

            _updateSubForm.panelUControls.Focus();
            _updateSubForm.panelUControls.Select();
            
        }


        /// <summary>
        /// Refresh first, so the label's Height and Width are current before they are used for
        /// centering.
        /// </summary>
        internal void CenterInfoLabel()
        {
            int pHeight = _updateSubForm.panelBase.Height;
            int pwidth = _updateSubForm.panelBase.Width;

            _updateSubForm.LabelInfo.Refresh();

            // Centers the label in panelBase. For example, with a 400x300 base and a 200x20 label,
            // Top = 150 - 10 = 140 and Left = 200 - 100 = 100.
            _updateSubForm.LabelInfo.Top = pHeight / 2 - _updateSubForm.LabelInfo.Height / 2;
            _updateSubForm.LabelInfo.Left = pwidth / 2 - _updateSubForm.LabelInfo.Width / 2;

            // The wait picture sits 35 pixels above the label and is centered horizontally on its
            // own width, so with the label at Top 140 it lands at Top 105.
            _updateSubForm.pictureBoxWait.Top = _updateSubForm.LabelInfo.Top - 35;
            _updateSubForm.pictureBoxWait.Left = pwidth / 2 - _updateSubForm.pictureBoxWait.Width / 2;

        }






        /// <summary>
        /// Returns how many controls were actually added to panelUControls. An empty list leaves
        /// the panel at height 0 and adds nothing.
        /// </summary>
        internal int CreateUpdateControls(List<AppInfo> applicationBaseList)
        {
            // Resets the panel before building, so that controls from an earlier call are removed
            // rather than stacked again.
            _updateSubForm.panelUControls.Height = 10;
            _updateSubForm.panelUControls.BorderStyle = BorderStyle.None;
            _updateSubForm.panelUControls.Controls.Clear();
            int validCounter = 0;

            if (applicationBaseList.Count > 0)
            {


                //// INITIALISEER UPDATECONTROLS


                var updateControls = Enumerable.Range(0, applicationBaseList.Count).Select(_ => new UpdateInfoControl()).ToList();


                // Release notes are matched by file name: {SoftwareID}.txt, as the downloader writes it.
                List<string> files = Directory.GetFiles(UPathInfo.DownloadPath.FullName, "*.txt").ToList();
                // Counts only the controls placed so far. Skipped entries leave no gap, because
                // the next control takes their slot.
                int visibleControlCounter = 0;

                for (int i = 0; i < updateControls.Count; i++)
                {


                    int spacingTop = i == 0 ? 0 : 5; //Eerste control 'Top' op 0 zetten!

                    //Events toevoegen ... is nl geen 'Custom Control'!
                    updateControls[i].StartFileInstallation += UpdateInfoControl_StartFileInstallation;
                    // Download, completion and hide events go straight to the form, while the
                    // install request is handled in this class.
                    updateControls[i].DownloadStarted += _updateSubForm.UpdateInfoControl_DownloadStarted;
                    updateControls[i].DownloadCompleted += _updateSubForm.UpdateInfoControl_DownloadCompleted;
                    updateControls[i].HideUpdateClicked += _updateSubForm.UpdateInfoControl_HideUpdateClicked;

                    //De lokale downloadpath in het control bewaren ....
                    updateControls[i].LocalDownloadPath = UPathInfo.DownloadPath;                  


                    // With a control height of 100, the second visible control gets Top = 1 * (100
                    // + 5) = 105 and the third gets 210.
                    updateControls[i].Top = visibleControlCounter * (updateControls[i].Height + spacingTop);
                    updateControls[i].Left = 0;
                    // Four pixels narrower than the panel, so the control does not run under the
                    // scrollbar.
                    updateControls[i].Width = _updateSubForm.panelUControls.Width - 4; //De Scrollbar trekt zich niets aan van een DOCK ...


                    updateControls[i].InfoText = i.ToString();
                    updateControls[i].TitleTooltipText = applicationBaseList[i].ApplicationRootPath;
                    updateControls[i].ExecutableFullPath = applicationBaseList[i].Executable;


                    //Rich TEXT
                    string softwID = applicationBaseList[i].SoftwareID;
                    // Matches case-insensitively on the exact name SoftwareID plus ".txt". No
                    // match gives null, which sends the control to the branch without update info.
                    string fileName = files.FirstOrDefault(a => Path.GetFileName(a).Equals(softwID + ".txt", StringComparison.OrdinalIgnoreCase));
                    if (!string.IsNullOrEmpty(fileName))
                    {

                        //UpdateInfo informatie van het bestand laden ...
                        updateControls[i].InfoFilePath = fileName;
                    }
                    else
                    {
                        /////////
                        //GEEN UPDATEINFO BESCHIKBAAR ::: 
                        updateControls[i].Title = applicationBaseList[i].SoftwareID;
                        updateControls[i].TitleTooltipText = applicationBaseList[i].ApplicationRootPath;
                        updateControls[i].ExecutableFullPath = applicationBaseList[i].Executable;
                        updateControls[i].SoftwareID = applicationBaseList[i].SoftwareID;
                        updateControls[i].InfoText = "Geen updateinfo op de SYRETIA Updateserver beschikbaar!";

                        // Builds a fixed RTF notice for the read-more text, because there is no
                        // info file to load from.
                        string rtfText = "";
                        rtfText += @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil\fcharset0 Tahoma;}}";
                        rtfText += @"\viewkind4\uc1\cf1\lang1043\b\f0\fs17 Informatie:\b0";
                        rtfText += @"{\par\par}";
                        rtfText += @"Voor deze applicatie is momenteel geen gedetailleerde updateinfo op de SYRETIA Updateserver beschikbaar.";
                        updateControls[i].ReadMoreText = rtfText;

                    }


                    // A control without a package name shows no labels and no update button, only
                    // the read-more button.
                    if (String.IsNullOrEmpty(updateControls[i].PackageName))
                    {
                        updateControls[i].ControlLabelsVisible = false;
                        updateControls[i].ButtonUpdateVisible = false;
                        updateControls[i].ButtonReadMoreVisible = true;
                    }



                    //Nu moeten we gaan kijken of deze update al op het systeem geinstalleerd is ...
                    GeneralCommands gcmd = new GeneralCommands();
                    string installedVersion = gcmd.GetLatestInstalledLocalUpdateVersion(softwID);

                    // The control is treated as already installed when its UpdateVersion equals
                    // the latest installed version returned for this software ID.
                    if (updateControls[i].UpdateVersion.Equals(installedVersion))
                    {
                        // The user setting 'hide installed updates' leaves these out of the list.
                        if (UserSettings.HideInstalledUpdates) continue;
                        updateControls[i].InfoText = "\r\nDeze update is al op uw systeem geïnstalleerd ...\r\nEr is geen verdere actie vereist!";
                        updateControls[i].ButtonUpdateVisible = false;
                        updateControls[i].ControlLabelsVisible = false;
                    }
                    else if (string.IsNullOrEmpty(updateControls[i].UpdateVersion))
                    {
                        // An empty update version means there is nothing to install, so the button
                        // and labels are hidden.
                        updateControls[i].ButtonUpdateVisible = false;
                        updateControls[i].ControlLabelsVisible = false;
                    }



                    //We checken ook nu op "SYRETIA.UPDATER.APP", omdat we deze niet "als update" willen tonen ...
                    if (updateControls[i].SoftwareID == null || !updateControls[i].SoftwareID.Contains("SYRETIA.UPDATER.APP"))
                    {
                        validCounter++;
                        visibleControlCounter++;
                        _updateSubForm.panelUControls.Controls.Add(updateControls[i]);
                    }



                }

                //Bepaal de hoogte van panelUcontrols
                _updateSubForm.panelUControls.Height = validCounter * (updateControls[0].Height + 5);


            }
            else
            {
                _updateSubForm.panelUControls.Height = 0;
            }

            // Reuses the form's size-changed handler with null sender and arguments after the
            // panel height has changed.
            _updateSubForm.PanelBase_SizeChanged(null, null);

            return validCounter;
        }





        internal void InitScrollbar()
        {
            //Hmmm ... als panel hoger is DAN base, de scrollbar zichtbaar maken! anders niet ..
            _updateSubForm.vScrollBar1.Visible = _updateSubForm.panelUControls.Height > _updateSubForm.panelBase.Height;

            if (!_updateSubForm.vScrollBar1.Visible)
                return;

            // The scroll range is the overflow plus 10. For example, a 315-pixel panel in a
            // 200-pixel base gives Maximum 125.
            _updateSubForm.vScrollBar1.Maximum = _updateSubForm.panelUControls.Height - _updateSubForm.panelBase.Height + 10;
            _updateSubForm.vScrollBar1.Minimum = 0;
        }








        internal void MoveControlPanel(int value)
        {
            // A value of 0 puts the panel at Top 3, and a value of 125 puts it at -122, shifting
            // the content up by the scroll value.
            _updateSubForm.panelUControls.Top = 3 - value;
            // Processes pending window messages, so the moved panel repaints before the next
            // scroll step.
            Application.DoEvents();
        }




        internal void ScrollControlsFromMouse(MouseEventArgs e)
        {

            if (!_updateSubForm.vScrollBar1.Visible)
                return;

            // One wheel notch has a Delta of 120, which becomes 15 units. Scrolling up gives a
            // positive Delta, which lowers the value and moves the content down.
            int toValue = e.Delta * 15 / 120;
            int newValue = _updateSubForm.vScrollBar1.Value - toValue;

            // Clamps the new value to the scrollbar's Minimum and Maximum, so fast wheel turns
            // stop at the ends.
            if (newValue <= _updateSubForm.vScrollBar1.Minimum)
                newValue = _updateSubForm.vScrollBar1.Minimum;

            if (newValue >= _updateSubForm.vScrollBar1.Maximum)
                newValue = _updateSubForm.vScrollBar1.Maximum;

            _updateSubForm.vScrollBar1.Value = newValue;

        }


        ////EVENTHANLERS ///////////////////////////////////////////////////////////


        private void UpdateInfoControl_StartFileInstallation(object sender, EventArgs e)
        {
            // Any sender that is not an UpdateInfoControl is ignored.
            if (!(sender is UpdateInfoControl updateControl))
                return;

            // A new installer is created for each request, working on the control that raised it.
            UInstaller uInstaller = new UInstaller(updateControl);
            uInstaller.StartUpdateFileCopy();
        }





    }
}

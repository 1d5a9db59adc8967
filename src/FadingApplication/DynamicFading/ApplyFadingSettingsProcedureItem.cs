using System;
using System.Linq;
using Agilent.WelvoTix.Platform.Common.Procedure;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;
using System.Threading;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Apps.Fading.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// A procedure step item that downloads the fading settings to the emulators,
    /// when a setting has upon modification indicated that a download is required.
    /// </summary>
    class ApplyFadingSettingsProcedureItem : WelvoTixArmProcedureItem
    {
        private FadingUISupport m_uiSupport;

        private Thread m_applyThread;
        private bool[] m_enabled;
        private DateTime[] m_timeStamps;

        /// <summary>
        /// An array of flags indicating which Filenames require an update...
        /// </summary>
        public bool[] Enabled { get { return m_enabled; } }
        public string[] Filenames { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplyFadingSettingsProcedureItem"/> class.
        /// </summary>
        /// <param name="uiSupport">The <see cref="FadingUISupport"/> object.</param>
        public ApplyFadingSettingsProcedureItem(FadingUISupport uiSupport)
            : base("Load Dynamic Fading Settings")
        {
            m_uiSupport = uiSupport;

            m_status = WelvoTixProcedureStatus.NotAlerted;

            Filenames = new string[0];

            uiSupport.Events.EmulatorDynamicFadingDownloadRequiredChanged += 
                new FadingSettingChangedEventHandler<bool>(FadingDataCouplings_DynamicFadingDownloadRequiredChanged);
            uiSupport.m_application.DownloadHelper.UpdateSettingsProgress += (emulatorIndex, status) =>
                FadingMessageManager.Information(string.Format("Dynamic fading, emulator {0}: {1}", emulatorIndex + 1, status));

            Init();
        }

        public void Init()
        {
            if (!m_uiSupport.m_application.Settings.Settings.Initialized)
            {
                return;
            }
            // allocate the Enabled Array
            Filenames = new string[m_uiSupport.m_application.Settings.Settings.ChannelEmulators.Length];
            for (int i = 0; i < Filenames.Length; i++)
            {
                Filenames[i] = m_uiSupport.m_application.Settings.Settings.ChannelEmulators[i].DynamicFadingFile;
            }

            m_enabled = new bool[Filenames.Length];

            // initialize the enabled array
            for (int i = 0; i < Filenames.Length; i++)
            {
                m_enabled[i] = false;
            }

            // set the current timestamps ...
            m_timeStamps = new DateTime[Filenames.Length];
            for (int i = 0; i < m_timeStamps.Length; i++)
            {
                m_timeStamps[i] = GetFileTimeStamp(i);
            }
        }


        /// <summary>
        /// Starts this procedure item.
        /// Downloads all fading settings to the emulators.
        /// </summary>
        public override void Start()
        {
            if (!m_uiSupport.m_application.IsEnabled)
            {
                return;
            }

            if (m_uiSupport.m_application.DownloadHelper.TryEnterUpdateSettings())
            {
                try
                {
                    // update the time stamps, and have it determine if the file has been modified...
                    UpdateTimeStamps();

                    // set the OutOfDate flag for each file that needs an update...
                    for (int i = 0; i < m_uiSupport.m_application.Settings.Settings.ChannelEmulators.Length; i++)
                    {
                        FadingChannelEmulatorSettings settings = m_uiSupport.m_application.Settings.Settings.ChannelEmulators[i];
                        if (m_enabled[i])
                        {
                            settings.DynamicFadingFileOutOfDate = true;
                        }
                    }

                    if (m_uiSupport.m_application.DownloadHelper.GetDynamicFadingDownloadRequired())
                    {
                        m_status = WelvoTixProcedureStatus.Running;
                        OnStatusChanged(m_status);

                        try
                        {
                            m_applyThread = new Thread(m_uiSupport.m_application.DownloadHelper.UpdateSettingsObject);
                            m_applyThread.Name = "Apply Fading Settings Worker";
                            m_applyThread.Start();
                            m_applyThread.Join();
                        }
                        finally
                        {
                            m_uiSupport.m_application.DownloadHelper.EndUpdate();
                        }

                        m_status = WelvoTixProcedureStatus.NotAlerted;
                        OnStatusChanged(m_status);
                    }
                }
                finally
                {
                    m_uiSupport.m_application.DownloadHelper.ExitUpdateSettings();
                }
            }
            else
            {
                FadingMessageManager.DisplayMessage(
                    CommonErrorIds.LoadFadingSettingErrorId.ErrorEnum,
                    CommonErrorIds.LoadFadingSettingErrorId.ErrorName,
                    FadingMessageType.Error,
                    "Fading Settings Download already in progress.");
            }
        }

        internal void UpdateTimeStamps()
        {
            for (int i = 0; i < Filenames.Length; i++)
            {
                DateTime curr = GetFileTimeStamp(i);
                if (m_timeStamps[i].CompareTo(curr) != 0)
                {
                    m_timeStamps[i] = curr; // update time stamp
                    m_enabled[i] = true; // enable this filename to be considered for download
                }
            }
        }

        public DateTime GetFileTimeStamp(int index)
        {
            string m_filename = m_uiSupport.m_application.Settings.Settings.ChannelEmulators[index].DynamicFadingFile;
            DateTime lastWriteTime = DateTime.Now;
            try
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(m_filename);
                if (fileInfo.Exists)
                {
                    lastWriteTime = fileInfo.LastWriteTime;
                }
                else
                {
                    lastWriteTime = DateTime.MinValue;
                }
            }
            catch (ArgumentException)
            {
                lastWriteTime = DateTime.MinValue;
            }
            catch (UnauthorizedAccessException)
            {
                lastWriteTime = DateTime.MinValue;
            }
            catch (NotSupportedException)
            {
                lastWriteTime = DateTime.MinValue;
            }
            catch (System.IO.PathTooLongException)
            {
                lastWriteTime = DateTime.MinValue;
            }

            return lastWriteTime;
        }

        /// <summary>
        /// Aborts the execution of this <see cref="WelvoTixProcedureItem"/>.
        /// </summary>
        public override void Abort()
        {
            if (m_status == WelvoTixProcedureStatus.Aborting)
            { // don't allow, it's already aborting
                return;
            }

            Thread thread =
                new Thread(AbortInternal);
            thread.Name = "Apply Fading Settings Abort Helper";
            thread.Start();
        }

        private void AbortInternal()
        {
            m_status = WelvoTixProcedureStatus.Aborting;
            OnStatusChanged(m_status);

            try
            {
                m_uiSupport.m_application.AbortUpdateSettings();
            }
            catch (WelvoTixMessage ssm)
            {
                FadingMessageManager.DisplayMessage(
                    CommonErrorIds.LoadFadingSettingErrorId.ErrorEnum,
                    CommonErrorIds.LoadFadingSettingErrorId.ErrorName,
                    FadingMessageType.Error,
                    ssm.Message);
            }

            m_status = WelvoTixProcedureStatus.Alerted; // we need to reset the status...
            OnStatusChanged(m_status);
        }

        /// <summary>
        /// Handles a change of the dynamic fading download required flag of an emulator
        /// and updates the status indicator accordingly.
        /// </summary>
        /// <param name="changedSetting"></param>
        /// <param name="indices"></param>
        private void FadingDataCouplings_DynamicFadingDownloadRequiredChanged(bool changedSetting, params int[] indices)
        {
            int emulatorIndex = indices[0];
            bool newValue = changedSetting;

            if (m_enabled == null)
            { // if enabled isn't setup yet, state unknown, return
                return;
            }

            // if it is known, and the changedSetting has a value set...
            if (m_enabled.Length > emulatorIndex)
            {
                m_enabled[emulatorIndex] = newValue;
            }

            // logic for updating the status indicator on the custom frame behind
            // procedure set list
            if ((m_status == WelvoTixProcedureStatus.NotAlerted) ||
                (m_status == WelvoTixProcedureStatus.Alerted))
            {
                if (newValue)
                {
                    UpdateStatus(WelvoTixProcedureStatus.Alerted);
                }
            }

            if ((m_status == WelvoTixProcedureStatus.NotAlerted) ||
                (m_status == WelvoTixProcedureStatus.Alerted))
            {
                if (!newValue)
                {
                    UpdateStatus(WelvoTixProcedureStatus.NotAlerted);
                }
            }
        }

        private void UpdateStatus(WelvoTixProcedureStatus status)
        {
            m_status = status;
            OnStatusChanged(status);
        }
    }
}

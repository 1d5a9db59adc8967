namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.Cdf.Api;
    using Agilent.WelvoTix.Apps.Fading.Common;
    using Agilent.WelvoTix.Platform.Common;
    using Agilent.WelvoTix.Platform.Common.Procedure;
    using Agilent.SS.Api;

    /// <summary>
    /// Control exported from the Fading Feature.
    /// The feature framework, provides away for this control
    /// to be picked up after the app has been built.
    /// 
    /// All the interface methods are called by the framework at the
    /// appropriate time.
    /// </summary>
    public sealed class FadingFeatureControl : IResampleRateControl, ISampleRateControl, IPowerControl, IDisposable, IWelvoTixArmProcedureItem, IInternalLatencyCalculatorControl, IOverflowAvoidanceControl
    {
        private FadingApplicationEventManager m_fadingEvents = null;
        private bool m_ranStartup = false;

        internal ApplyFadingSettingsProcedureItem DownloadItem { get; private set; }

        /// <summary>
        /// This check is needed due to the risk of Study loading not going through the Add/remove path.
        /// 
        /// Provide a single place to do startup duties.
        /// </summary>
        /// <param name="maxCapability"></param>
        public void Startup(int maxCapability)
        {
            if (m_ranStartup)
            {
                return;
            }
            m_ranStartup = true;
            System.Diagnostics.Trace.WriteLine("Startup", typeof(FadingFeatureControl).Name);

            m_channelInfo = new FadingChannelInfo[0][];
            Channels = new FadingChannelInfo[0];

            // ESG default to 160MHz
            double startFreq = 160e6;

            ServiceProvider.GetService(typeof(ILicenseManager));

            // if license check fails (app w/o 600fading), limit to not using 600FAD
            bool is600FadingLicensed = true;
            if (!is600FadingLicensed)
            {
                // limit to 120MHz
                startFreq = 120e6;
            }

            Application = new FadingApplication(maxCapability, startFreq);
            this.UiSupport = new FadingUISupport(Application.Controller, Application);
            try
            {
                this.Scpi = new FadingScpi(this.UiSupport);
            }
            catch (Exception)
            {
                // Ignore the SCPI errors, if the SCPI framework isn't running (for tests mostly)
            }
            this.Scpi?.AddFeatureScpiToEngine();

            DownloadItem = new ApplyFadingSettingsProcedureItem(this.UiSupport);
            this.UiSupport.DownloadItem = DownloadItem;

            //setup delegates for application events
            Application.GuiShowRequested += this.Show;
            Application.FaderModeChanged += this.ChannelUpdated;
            Application.OverflowAvoidanceManualOverridesChanged += HandleOverflowAvoidanceManualOverridesChanged;
            m_fadingEvents = new FadingApplicationEventManager(Application);
        }

        /// <summary>
        /// Called to allow the FeatureControl to initialize all it's controls.
        /// </summary>
        /// <param name="channels">Current list of all channels</param>
        /// <param name="routingGraph">Interface that describes the connections and routing setup</param>
        public void Initialize(IChannelInfo[] channels, object routingGraph)
        {
            System.Diagnostics.Trace.WriteLine("Initialize", typeof(FadingFeatureControl).Name);

            // must group the FadingChannelInfo's by the GroupID
            IEnumerable<IGrouping<string, FadingChannelInfo>> groups = from channel in channels.OfType<FadingChannelInfo>() group channel by channel.GroupID into g select g;
            FadingDeviceId[][] deviceIndexes = (from g in groups select (from c in g select new FadingDeviceId { Config = c.Config, Index = c.DeviceIndex, Subchannel = c.Subchannel }).ToArray()).ToArray();

            m_channelInfo = (from g in groups select (from c in g select c).ToArray()).ToArray();

            string[][] emulatorTx = (from g in groups select (from c in g select c.Rx).ToArray()).ToArray();
            string[][] emulatorRx = (from g in groups select (from c in g select c.Tx).ToArray()).ToArray();

            // calculate the number of unique Tx/Rx to setup the entire system correctly
            List<int> emulatorTxCount = (from g in groups select (from c in g select c.Rx).Distinct().Count()).ToList();
            List<int> emulatorRxCount = (from g in groups select (from c in g select c.Tx).Distinct().Count()).ToList();

            // first time or after reload of study
            bool resetDataRequired = true;

            this.Channels = channels;
            foreach (ChannelInfo channelInfo in this.Channels)
            {
                channelInfo.FeatureType = this.GetType().ToString();
                resetDataRequired &= channelInfo.ResetDataRequired;
            }

            Application.Configure(resetDataRequired, emulatorTxCount, emulatorTx, emulatorRxCount, emulatorRx, deviceIndexes, routingGraph);
            UiSupport.Init(emulatorTxCount, emulatorRxCount, deviceIndexes, emulatorTx, emulatorRx, resetDataRequired);

            Application.Reset();


            if (resetDataRequired)
            {
                this.DownloadItem.Init();
                this.UiSupport.DownloadItem = this.DownloadItem;
                // Have to fill settings by emulator prior to enabling control
                for (int emulatorIndex = 0; emulatorIndex < Application.Settings.Settings.ChannelEmulators.Length; emulatorIndex++)
                {
                    Application.Settings.Emulator.Populate(emulatorIndex);
                }
            }
        }

        /// <summary>
        /// Disable all controls in the feature control.
        /// </summary>
        public void Disable()
        {
            this.Application.Disable();
        }

        /// <summary>
        /// Run when the GUI is called forward.
        /// </summary>
        private void Show()
        {

        }

        /// <summary>
        /// Update settings to download
        /// </summary>
        public void UpdateSettings()
        {
            // Always write out data, since we don't know if something changed with the downconverters or not
            this.Application.Arm();
        }

        /// <summary>
        /// Indicates whether the control is activated
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.Application.IsEnabled;
            }
        }

        public bool IsCopyPasteSupported
        {
            get
            {
                return m_channelInfo.Any((FadingChannelInfo[] a) => a.Any((FadingChannelInfo c) => c.IsActive));
            }
        }

        public void UpdateChannel(IChannelInfo channelInfo)
        {
            this.Application.SetChannelState(channelInfo.ChannelIndex, (channelInfo as FadingChannelInfo).State);
        }

        /// <summary>
        /// Update the mode display in the configuration dialog based
        /// on the user's mode selection in event manager or elsewhere
        /// </summary>
        /// <param name="mode"></param>
        private void ChannelUpdated(FadingSISOChannelMode mode, int emulatorIndex, int faderIndex)
        {
            m_channelInfo[emulatorIndex][faderIndex].State = mode;
        }

        /// <summary>
        /// Called when we need to setup something based on the state of the system when called.
        /// </summary>
        /// <param name="systemMode"></param>
        public void SetSystemState(SystemState systemMode)
        {
            //when in configure mode need to update the GUI with the information the Application has computed during download line up
            switch (systemMode)
            {
                case SystemState.Configured:
                    this.Application.SetSystemConfigured();
                    break;
                case SystemState.Running:
                case SystemState.Tuning:
                    this.Application.SetSystemRunning(systemMode == SystemState.Running);
                    break;
                case SystemState.Offline:
                case SystemState.Edit:
                default:
                    this.Application.SetSystemNotPlaying();
                    break;
            }

            if (systemMode.Equals(SystemState.Edit) || systemMode == SystemState.Offline)
            {
                if (this.Application.Controller != null)
                {
                    // If we go to edit or off, we KILL connection to vterm.
                    this.Application.Controller.KillVterm();
                }
            }
        }

        /// <summary>
        /// This method fills the path gain of each channel
        /// </summary>
        /// <param name="channelInfo"></param>
        public static void GetPathGain(FadingChannelInfo[] channelInfo)
        {
            foreach (var channel in channelInfo)
            {
                double gain;

                if (FadingController.s_channelGains.TryGetValue(
                    new FadingDeviceId() {
                        Index = channel.DeviceIndex,
                        Subchannel = channel.Subchannel,
                        Config = channel.Config,
                    }, out gain))
                {
                    channel.PathGain = gain;
                }
            }
        }

        public void GetOutputRMSPerChannel(IChannelInfo[] channels)
        {
            foreach (var channel in channels)
            {
                channel.OutputRms = Application.GetOutputRMSPerChannel(channel.DeviceIndex, channel.InputRms, channel.PathGain);
            }
        }

        public bool IsPowerMeterMeasFinished()
        {
            return true;
        }

        public void SetAutoPowerCal(bool auto) { }

        public void SetUpForPowerCal()
        {
        }

        #region IDisposable implementation
        public void Dispose()
        {
            this.m_fadingEvents.Unregister(this.Application);
            this.Application.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable implementation


        #region IResampleRateControl Members

        public double GetInputSampleRate(int deviceIndex, int subchannel)
        {
            int emulatorIndex, faderIndex;
            GetChannelFromHwIndex(deviceIndex, subchannel, out emulatorIndex, out faderIndex);
            return this.Application.GetInputSampleRate(emulatorIndex, faderIndex);
        }

        public bool SetInputSampleRate(int deviceIndex, int subchannel, double sampleRate)
        {
            int emulatorIndex, faderIndex;
            GetChannelFromHwIndex(deviceIndex, subchannel, out emulatorIndex, out faderIndex);
            return this.Application.SetInputSampleRate(emulatorIndex, faderIndex, sampleRate);
        }

        public double GetOutputSampleRate(int deviceIndex, int subchannel)
        {
            int emulatorIndex, faderIndex;
            GetChannelFromHwIndex(deviceIndex, subchannel, out emulatorIndex, out faderIndex);
            return this.Application.GetOutputSampleRate(emulatorIndex, faderIndex);
        }

        public bool SetOutputSampleRate(int deviceIndex, int subchannel, double sampleRate)
        {
            int emulatorIndex, faderIndex;
            GetChannelFromHwIndex(deviceIndex, subchannel, out emulatorIndex, out faderIndex);
            return this.Application.SetOutputSampleRate(emulatorIndex, faderIndex, sampleRate);
        }

        //get the channel from the hwIndex
        private void GetChannelFromHwIndex(int hwIndex, int subchannel, out int ei, out int ci)
        {
            ei = 0;
            ci = 0;

            for (int i = 0; i < m_channelInfo.Length; i++)
            {
                for (int j = 0; j < m_channelInfo[i].Length; j++)
                {
                    if (m_channelInfo[i][j].DeviceIndex == hwIndex &&
                        m_channelInfo[i][j].Subchannel == subchannel)
                    {
                        ei = i;
                        ci = j;
                        return;
                    }
                }
            }
        }

        public double GetFaderBandwidth(int hwIndex)
        {
            return this.Application.Settings.Settings.PathBandwidth;
        }

        #endregion

        #region IWelvoTixArmProcedureItem Members

        WelvoTixArmProcedureItem IWelvoTixArmProcedureItem.DownloadItem
        {
            get { return DownloadItem; }
        }

        IWelvoTixArmProcedureItemForm IWelvoTixArmProcedureItem.DownloadItemForm
        {
            get
            {
                //when null is returned there is no action needed in the procedure item form
                return null;
            }
        }

        public bool DownloadRequired
        {
            get { return this.Application.IsDownloadRequired; }
        }

        #endregion

        #region License class

        //WiMAX Fading key
        [System.Reflection.Obfuscation(Feature = "stringencryption", Exclude = false, StripAfterObfuscation = true)]
        public static string WiMaxLicenseKey
        {
            get
            {
                var licenseManager = ServiceProvider.GetService(typeof(ILicenseManager)) as ILicenseManager;

                string licenseKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "R{0}1{0}", licenseManager.ModelNumber);
                return licenseKey;
            }
        }

        //WLAN Fading key
        [System.Reflection.Obfuscation(Feature = "stringencryption", Exclude = false, StripAfterObfuscation = true)]
        public static string WlanLicenseKey
        {
            get
            {
                var licenseManager = ServiceProvider.GetService(typeof(ILicenseManager)) as ILicenseManager;

                string licenseKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "S{0}1{0}", licenseManager.ModelNumber);
                return licenseKey;
            }
        }

        //LTE Fading key
        [System.Reflection.Obfuscation(Feature = "stringencryption", Exclude = false, StripAfterObfuscation = true)]
        public static string LteLicenseKey
        {
            get
            {
                var licenseManager = ServiceProvider.GetService(typeof(ILicenseManager)) as ILicenseManager;

                string licenseKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "T{0}1{0}", licenseManager.ModelNumber);
                return licenseKey;
            }
        }

        #endregion

        public void ProcessPreArm()
        {
            this.Application.PreArm();
        }

        #region IInternalLatencyCalculatorControl

        public void EndLatencyCal()
        {
        }

        public void RunLatencyCal()
        {
        }

        public bool SetupForLatencyCal()
        {
            return Application.GetLatencyCalDelay();
        }

        #endregion

        private FadingUISupport UiSupport
        {
            get;
            set;
        }
        private FadingScpi Scpi
        {
            get;
            set;
        }

        public FadingApplication Application
        {
            get;
            private set;
        }

        public IChannelInfo[] Channels
        {
            get;
            set;
        }

        private FadingChannelInfo[][] m_channelInfo;

        #region IOverflowAvoidanceControl Members

        public IEnumerable<OverflowAvoidanceManualOverride> OverflowAvoidanceManualOverrides
        {
            get
            {
                IOverflowAvoidanceControl overflowControl = Application;
                return overflowControl != null ? overflowControl.OverflowAvoidanceManualOverrides : Enumerable.Empty<OverflowAvoidanceManualOverride>();
            }
        }

        public event System.EventHandler OverflowAvoidanceManualOverridesChanged;

        private void HandleOverflowAvoidanceManualOverridesChanged(object sender, EventArgs e)
        {
            if (OverflowAvoidanceManualOverridesChanged != null) {
                OverflowAvoidanceManualOverridesChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }

    /// <summary>
    /// This class handles registering fader events with the Event Framework
    /// </summary>
    public class FadingApplicationEventManager
    {
        public FadingApplicationEventManager(FadingApplication fading)
        {
            fading.MinimumDelayChanged += this.MinimumDelayChanged;
            fading.BandwidthChanged += this.BandwidthChanged;
            fading.PathLossesAvailable += this.PathLossesAvailable;
            fading.CarrierFrequencyRequested += this.CarrierFrequencyRequested;
            fading.MinimumDelayAvailabe += this.MinimumDelayAvailabe;
        }

        private void MinimumDelayChanged()
        {
            EventManager.FireEvent(new System.Guid("{E323D101-3B80-40e7-9318-B13F954AE6C3}"));
        }

        private void BandwidthChanged(int j)
        {
            EventManager.FireEvent(new System.Guid("{19C52BFF-92DC-49bc-A7C7-0FA5F0BC82DC}"), j);
        }

        private void PathLossesAvailable(string tx, string rx, List<double> losses)
        {

        }

        private void CarrierFrequencyRequested()
        {

        }

        private void MinimumDelayAvailabe(double delay)
        {
            EventManager.FireEvent(new System.Guid("{88ADC2A6-3283-4c98-9360-7AE8B626ED67}"), delay);
        }

        public void Unregister(FadingApplication fading)
        {
            fading.MinimumDelayChanged -= this.MinimumDelayChanged;
            fading.BandwidthChanged -= this.BandwidthChanged;
            fading.PathLossesAvailable -= this.PathLossesAvailable;
            fading.CarrierFrequencyRequested -= this.CarrierFrequencyRequested;
            fading.MinimumDelayAvailabe -= this.MinimumDelayAvailabe;
        }
    }
}

using System;
using System.Threading;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Apps.Fading.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// Helper class for downloading Dynamic fading files to the hardware.
    /// </summary>
    /// <remarks>
    /// This class is used by both the underlying dynamic fading file expiration logic,
    /// and the user interface's apply dynamic fading procedure item.
    /// </remarks>
    internal class DynamicFadingDownloadHelper
    {
        /// <summary>
        /// Gets the <see cref="FadingApplication"/>.
        /// </summary>
        /// <value>The application.</value>
        public FadingApplication Application { get; protected set; }

        private readonly object m_updateSettingsSyncNonBlocking;

        public DynamicFadingDownloadHelper(FadingApplication application)
        {
            Application = application;

            m_updateSettingsSyncNonBlocking = new object();
        }

        /// <summary>
        /// Exits the non Blocking update settings critical section.
        /// </summary>
        internal void ExitUpdateSettings()
        {
            Monitor.Exit(m_updateSettingsSyncNonBlocking);
        }

        /// <summary>
        /// Attempts to enter the non Blocking update settings critical section.
        /// </summary>
        /// <returns></returns>
        internal Boolean TryEnterUpdateSettings()
        {
            return Monitor.TryEnter(m_updateSettingsSyncNonBlocking);
        }

        /// <summary>
        /// This is used to update just the highlighted strings... this version will check
        /// for dunamic fading ... 
        /// </summary>
        internal void UpdateSettingsObject()
        {
            try
            {
                Application.UpdateSettings(false); // false = no just the highlights for downloading to the application...
            }
            catch (FadingApplicationException)
            { // we can ignore this, the update settings does the correct state transition...
                // with informative messages...
            }
        }

        /// <summary>
        /// Occurs when [update settings progress].
        /// </summary>
        internal event FadingController.UpdateSettingsProgressDelegate UpdateSettingsProgress
        {
            add
            {
                Application.Controller.UpdateSettingsProgress += value;
            }
            remove
            {
                Application.Controller.UpdateSettingsProgress -= value;
            }
        }

        /// <summary>
        /// Downloads all dynamic fading files to the emulators.
        /// </summary>
        /// <remarks>
        /// This method assumes the non Blocking update settings critical section has not
        /// been entered, entering and exiting it internally.
        /// The method is used by the fading controller when fading applications is re-configured.
        /// </remarks>
        internal void DownloadAllDynamicFadingFiles()
        {
            if (Monitor.TryEnter(m_updateSettingsSyncNonBlocking))
            {
                try
                {
                    // set the OutOfDate flag for each file that needs an update...
                    for (int i = 0; i < Application.Settings.Settings.ChannelEmulators.Length; i++)
                    {
                        Application.Settings.Settings.ChannelEmulators[i].DynamicFadingFileOutOfDate = true;
                    }

                    // forcing the execution of this method will do the actual upload
                    // no blocking entry and update the timestamp
                    try
                    {
                        Application.UpdateSettings(false);
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                finally
                {
                    Monitor.Exit(m_updateSettingsSyncNonBlocking);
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

        /// <summary>
        /// Ends the update settings stage of the fading application.
        /// </summary>
        internal void EndUpdate()
        {
            Application.Events.OnPlayingChanged(false);
        }

        /// <summary>
        /// Indicates if the Dynamtic Fading Download is required.
        /// </summary>
        /// <returns></returns>
        internal Boolean GetDynamicFadingDownloadRequired()
        {
            Boolean ret = false;
            foreach (FadingChannelEmulatorSettings settings in Application.Settings.Settings.ChannelEmulators)
            {
                if ((settings.DynamicFadingFileOutOfDate) && (settings.UseDynamicFading))
                {
                    ret = true;
                }
            }
            return (ret);
        }
    }
}

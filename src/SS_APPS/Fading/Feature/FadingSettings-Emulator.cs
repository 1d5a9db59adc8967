using System;
using System.Globalization;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// Instill your subsettings into your parent settings object and make 
    /// sure you instantiate them in the constructor.
    /// </summary>
    public partial class FadingSettings
    {
        public partial class EmulatorSettings : SubSettings
        {
            /// <summary>
            /// This method is called when the ModelChanged event is fired. It is also called when the 
            /// Frontend model changes. It considers the adjacent settings and filters them before the
            /// given model's values are applied.
            /// </summary>
            /// <param name="model"></param>
            /// <param name="emulatorIndex"></param>
            public void ModelChanged( FadingMIMOModel model, int emulatorIndex )
            {
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );
                FadingMIMOModel oldModel = em.ChannelModel;
                em.ChannelModel = model;

                if ( em.IsConfigurationMIMO )
                {
                    FadingProfiles.CreateFader( em );

                    if ( em.MIMOTechnology == FadingMIMOTechnology.LTE )
                    {
                        if ( em.LTESettings.Scenario == LTEScenarios.HSTO
                            || em.LTESettings.Scenario == LTEScenarios.HSTT )
                        {
                            if ( em.UseDynamicFading )
                            {
                                string em1 = OffendingScenarioName( DelayType.HighSpeedTrain );
                                FadingMessageManager.Error( string.Format( CultureInfo.CurrentCulture,
                                    "{0} disabled when dynamic fading is enabled.", em1 ) );
                                em.ChannelModel = oldModel;
                                FadingProfiles.CreateFader( em );
                                return;
                            }
                        }
                    }

                    // This step verifies that the fadersystem has the licenses it needs to apply the model...

                    if ( !( CheckMIMOLicenses( em.MIMOTechnology, emulatorIndex ) ) )
                    {
                        em.ChannelModel = oldModel;
                        // Opps the needed license pair was not present... 
                        FadingProfiles.CreateFader( em );
                        return;
                    }

                    ModelCouplings( model, emulatorIndex );

                    UpdateEmulatorCorrelationAndPathConfigSources( emulatorIndex );
                }

                FadingProfiles.Populate( em );

                if ( em.CorrelationSource != Common.CorrelationSource.AntennaSetup )
                {
                    Populate( emulatorIndex );
                }

                FadingProfiles.Populate( em );

                // Handle any "special" cases in the model by updating the parameters after we
                // have pulled in the defaults or other data.
                if ( model == FadingMIMOModel.LTEHighSpeedTrainOpenSpace
                    || model == FadingMIMOModel.LTEHighSpeedTrainTunnel
                    || model == FadingMIMOModel.LTEHighSpeedTrainLeakyCable )
                {
                    ApplyHighSpeedTrainSettings( Fading.Settings, model, emulatorIndex );
                }
                else if ( model == FadingMIMOModel.LTEMovingPropagationAWGN )
                {
                    // Apply model settings that were not setup by the normal MIMO models...
                    ApplyLTEMPAWGNSettings( em );
                }
                else if ( model == FadingMIMOModel.LTEMovingPropagationETU )
                {
                    // Apply model settings that were not setup by the normal MIMO models...
                    ApplyLTEMPETUSettings( em, true );
                }

                // Upon changing the MIMO model we need to notify a potential delay-type change
                // so that the fader system settings are synchronized, and the fading & path
                // configuration controls properly update.
                bool m_oldSuppressRecalculate = Fading.m_suppressRuntimeUpdate;
                try
                {
                    // We want to suppress the channel emulator's state machine from
                    // re-calculating or dirtying the runtime settings
                    // until we have applied our preset model.
                    Fading.m_suppressRuntimeUpdate = true;

                    // Update the delay-type couplings before firing off the change events
                    // updating the frontend...
                    for ( int chanIndex = 0; chanIndex < em.Channels.Length; chanIndex++ )
                    {
                        // The system tree DelayTypeChanged event notification is based typically
                        // on the first path's delay-type - it will block notification of the
                        // system tree and deliver the notification if the delay-type really
                        // changed.
                        DelayType dtype = em.Channels[chanIndex].DelayType;
                        int chanAbsIndex = Fading.Settings.GetAbsoluteChannelIndex( emulatorIndex, chanIndex );

                        if ( model == FadingMIMOModel.LTEHighSpeedTrainOpenSpace ||
                            model == FadingMIMOModel.LTEHighSpeedTrainTunnel )
                        {
                            // Force HSTO and HSTT paths to have MP path
                            dtype = DelayType.HighSpeedTrain;
                            em.Channels[chanIndex].DelayType = dtype;
                        }
                        Fading.Fader.DelayTypeCouplings( dtype, chanAbsIndex );
                        Fading.Application.
                            Events.OnFaderDelayTypeChanged( dtype, emulatorIndex, chanIndex );
                    }

                    // For each emulator, channel and path update the model...
                    for ( int iChan = 0; iChan < em.Channels.Length; iChan++ )
                    {
                        for ( int jPath = 0; jPath < em.Channels[iChan].Paths.Length; jPath++ )
                        {
                            FadingPathSettings path = em.Channels[iChan].Paths[jPath];

                            Fading.Path.
                                DelayTypeChanged( path.DelayType, emulatorIndex, iChan, jPath );

                            Fading.Path.
                                VehicleSpeedChanged( path.VehicleSpeed, emulatorIndex, iChan, jPath );
                        }
                    }

                    CorrelationSourceChanged( em.CorrelationSource, emulatorIndex );
                    PathConfigSourceChanged( em.PathConfigSource, emulatorIndex );

                    Fading.Path.PathEnabledCoupling();

                    FadingProfiles.Populate( em );

                    // fire off one last event to the frontend so that it will update...             
                    Fading.Application.Events.OnModelApplied();
                }
                finally
                {
                    // Restore the re-calculation setting back to its previous state regardless of
                    // any exceptions
                    Fading.m_suppressRuntimeUpdate = m_oldSuppressRecalculate;
                }

                Fading.UpdateRuntimeSetting();
            }

            public void ModeChanged( FadingMIMOChannelMode mode, int emulatorIndex )
            {
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );
                em.Mode = mode;

                for ( int i = 0; i < em.Channels.Length; i++ )
                {
                    FadingChannelSettings fm = em.Channels[i];
                    switch ( mode )
                    {
                        case FadingMIMOChannelMode.Disabled:
                            fm.Mode = FadingSISOChannelMode.PassThru;
                            break;

                        case FadingMIMOChannelMode.Enabled:
                            fm.Mode = FadingSISOChannelMode.Normal;
                            break;

                        case FadingMIMOChannelMode.Off:
                            fm.Mode = FadingSISOChannelMode.Off;
                            break;
                    }

                    Fading.Fader.ModeChanged(fm.Mode, emulatorIndex, i);
                }
            }

            public void EmulatorSeedChanged( Fading89BitSeed seed, int emulatorIndex )
            {
                string s1 = seed.Low;
                string s2 = seed.Middle;
                string s3 = seed.High;

                if ( seed.GetError() )
                {
                    FadingMessageManager.Error( seed.GetMessage() );
                    return;
                }
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );

                try
                {
                    uint ret = uint.Parse( s1.Replace( "0x", "" ), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture );
                    em.Seed.Low = string.Format( System.Globalization.CultureInfo.InvariantCulture, "0x{0:x}", ret );
                }
                catch (FormatException)
                {
                    FadingMessageManager.Warning(FadingCustomErrors.LowSeedResetError);
                }
                catch (OverflowException)
                {
                    FadingMessageManager.Warning(FadingCustomErrors.LowSeedResetError);
                }
                
                try
                {
                    uint ret = uint.Parse(s3.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture);
                    if (ret > 0x1ffffff)
                    {
                        ret = 0x1ffffff;
                        FadingMessageManager.Warning(FadingCustomErrors.HighSeedResetError);
                    }
                    em.Seed.High = string.Format(System.Globalization.CultureInfo.InvariantCulture, "0x{0:x}", ret);
                }
                catch (FormatException)
                {
                    FadingMessageManager.Warning(FadingCustomErrors.HighSeedResetError);
                }
                catch (OverflowException)
                {
                    FadingMessageManager.Warning(FadingCustomErrors.HighSeedResetError);
                }

                try
                {
                    uint ret = uint.Parse(s2.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture);
                    em.Seed.Middle = string.Format(System.Globalization.CultureInfo.InvariantCulture, "0x{0:x}", ret);
                }
                catch (FormatException)
                {
                    FadingMessageManager.Warning(FadingCustomErrors.MiddleSeedResetError);
                }
                catch (OverflowException)
                {
                    FadingMessageManager.Warning(FadingCustomErrors.MiddleSeedResetError);
                }
            }

            public void Populate( int emulatorIndex )
            {
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );

                PathConfigSource src = em.PathConfigSource;
                if ( em.ChannelModel == FadingMIMOModel.Default
                    && src == Common.PathConfigSource.Custom )
                {
                    // In this scenario we just set the path source to standard
                    // while the model is applied.
                    em.PathConfigSource = Common.PathConfigSource.Standard;
                }

                ApplyModel( emulatorIndex, true );

                em.PathConfigSource = src;

                InvalidateDynamicFadingFile( emulatorIndex );
            }

            public void ApplyModel( int emulatorIndex, bool reapply )
            {
                try
                {
                    ApplyModel( emulatorIndex, reapply, false );
                }
                catch ( FadingApplicationException fae )
                {
                    FadingMessageManager.DisplayMessage( CommonErrorIds.ApplyFadingModelErrorId.ErrorEnum,
                        CommonErrorIds.ApplyFadingModelErrorId.ErrorName, fae.MessageType, fae.Message );
                }
            }

            /// <summary>
            /// This is an important method for 2 reasons.(1) It is used to apply settings to
            /// the runtime system based on the Front-end model selected. (2) It is used to apply
            /// hard Wired MIMO model system configurations ensuring that when a MIMO model is
            /// chosen the system ends up configured in the model's specified way.. These two
            /// things allow you to save a custom configuration change the MIMO model to say
            /// 3GPP EVA and have the settings derived from the model be applied to the system
            /// revealing EVA specfying parameters. If you change back to Custom all the custom
            /// saved settings will be restored.
            ///
            /// The way this method does this is by selectively nulling out settings in the front-end
            /// model and then allowing the model to reapply these values based on the specified order
            /// and overlay nulling out settings success to reveal setting default values. So several
            /// settings have to be absolutely cleared in order for the presets to work correctly.
            /// 
            /// FadingDataTranslator.ApplyModel(ref x); models are complete presets that should
            /// populate the Fading settings object fairly fully while the partial menu based setting 
            /// presets are applied via multiple calls to
            /// FadingDataTranslator.PopulateChannelSettingsByModel(model, ref channelConfiguration);
            /// so for each step the settings are being populated by the method with different preset models
            /// the sizes of the arrays  used to hold things like the correlation coefficients etc...
            /// are changing size. There are two lengths to each array the real length (set by the settings
            /// system and the apparant length (set by the property being used to last populate the the
            /// settting in the front-end model. The nulling of these settings tells the populate system
            /// model to set the apparant length to 0 and then repopulate the settings apparant length as the 
            /// model populates the array. This  process happens once for each preset model with correlation
            /// coefficients to be populated. If the setting is up truly MIMO the Apparant length will remain
            /// unchanged prior to calling FadingDataTranslator.PopulateChannelSettingsByModel. This behaviour
            /// is dependent onthe property interface setting the apparatn length. Typically the apparant length
            /// is set to the maximum value allocated for the incoming number of channels go to the  indicated number
            /// and remain constant in the SISO case. If we have a MIMO case when we are done PopulateChannelSettingsByModel
            /// is done we will have a correlation matrix with the total number correlation coefficients(dimensions *dimensions).
            ///
            ///ALERTED FUTURE USER: There is a PRESET Fading Model labeled Custom that will clear the entire front-end model
            /// of all its arrays (Channels,Paths PathSettings) so that for example the number of paths and number of channels
            /// (delay profile length) is completely wiped out by selecting preset custom.
            ///
            /// The simple custom presets like (Synchronize_Paths) by contrast just set some menu controls that can apply menu
            /// presets to the already existent front-end Fading Model. IE: given a 4X2 Fading Model (4 Paths 2 Correlation Dimensions) with
            /// say a correllation matrix setting of 0.001 clicking on Synchronize_Paths will leave the correlation correlation unchanged
            /// while syncronizing the path delay times to zero delay and the coefficient to (1.0, 0.0). So again beware that 
            /// Preset Custom will completely clear the Fading Model Setting, but the others do not.
            ///
            /// </summary>
            /// <param name="emulatorIndex"></param>
            /// <param name="reapply"></param>
            /// <param name="mimoAntennaGainSearch"></param>
            public void ApplyModel( int emulatorIndex, bool reapply, bool mimoAntennaGainSearch )
            {
                if ( !(ShouldApplyModel( emulatorIndex )) )
                {
                    reapply = false;
                }

                Agilent.WelvoTix.Apps.Fading.Common.FadingSettings model = new Agilent.WelvoTix.Apps.Fading.Common.FadingSettings();
                model.Enabled = true;

                model.ChannelEmulators = new FadingChannelEmulatorSettings[1];
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );
                FadingMIMOModel mimoModel = em.ChannelModel;

                if ( reapply )
                {
                    // These are the special MIMO-only "Wired" models (e.g. ETU) that take a regular front-end model
                    // as input and satisfies the requirements of the spec. The idea is that the Frontand presents
                    // the user a MIMO model populated with a G factor and some loss numbers and up comes back the
                    // aprpropriate number of paths, delay types, various other parameters and
                    // the frontend model is populated with the info the runtime system qwants on next
                    // apply....
                    if ( mimoModel == FadingMIMOModel.LTEHighSpeedTrainOpenSpace ||
                        mimoModel == FadingMIMOModel.LTEHighSpeedTrainTunnel ||
                        mimoModel == FadingMIMOModel.LTEHighSpeedTrainLeakyCable )
                    {
                        ApplyHighSpeedTrainSettings( Fading.Settings, mimoModel, emulatorIndex );
                        return;
                    }
                }
                if ( mimoModel == FadingMIMOModel.LTEMovingPropagationAWGN )
                {
                    if ( reapply )
                    {
                        ApplyLTEMPAWGNSettings( em );

                        return;
                    }
                }

                model.ChannelEmulators[0] = em;

                if ( reapply )
                {
                    FadingDataTranslator.ApplyModel( ref model );

                    // We need the MIMO Fading Model's emulator which will be used tocompare data
                    // once the fading Model has been applied....

                    // Reset the powerImbalanceLOSCoefficient to +1.0 and the powerImbalanceNLOSCoefficient
                    // to +1.0 this will have potential effects on the overall message compartive power between
                    // channels. Its important that we do this because the desired effect. The fading model
                    // has the opportunity to alter the the correlation caclulation using the impala coefficients
                    // we don't want any carry through value from a different setting NOT TO HAVE the opportunity
                    // to be updated by the Fading Model.
                    for ( int i = 0; i < em.Channels.Length; i++ )
                    {
                        for ( int j = 0; j < em.Channels[i].Paths.Length; j++ )
                        {
                            em.Channels[i].Paths[j].PowerImbalanceLOSCoefficient = 1.0;
                            em.Channels[i].Paths[j].PowerImbalanceNLOSCoefficient = 1.0;
                        }
                    }

                    // This block of code ensures that when you pick a MIMO Model the delay type
                    // is forced to multi-path such that the first itteration/assiment of the delay type
                    // to the correlation calculation will be made with reference to a multi-path channel.
                    // Once the multi-path correlations have been calculated the MIMO Models are allowed
                    // to specify their own delaytypes that will then be used to alter the correlation matrix.
                    for ( int i = 0; i < em.Channels.Length; i++ )
                    {
                        em.Channels[i].DelayType = DelayType.Multipath;
                    }
                }

                if ( em.ChannelModel == FadingMIMOModel.Default &&
                    em.IsConfigurationMIMO == true &&
                    em.CorrelationSource != Common.CorrelationSource.AntennaSetup &&
                    em.PathConfigSource == Common.PathConfigSource.Standard )
                {
                    // Calculate the per tx/mobile antenna defaults for if necessary for Uniform Rayleigh...
                    // if it becomes a UI issue move to the UI.
                    CalculateDefaultsForNoModel( em );
                }

                // Store the beginning number of cluster weights...
                int origWeightsCount = em.ClusterWeights.GetLength( 0 );

                FadingDataTranslator.CalculateCorrelation( model, mimoAntennaGainSearch, false );

                // Unzip the resulting setting into the channel emulators specfied by our
                // emulatorIndex.
                int newWeightsCount = model.ChannelEmulators[0].ClusterWeights.GetLength( 0 );

                if ( reapply )
                {
                    // These models are special self-contained MIMO model presets with their delay types
                    // and other settings predined. Well this is the easy button to get special setting resets
                    // for query MIMO models....
                    if ( mimoModel == FadingMIMOModel.LTEMovingPropagationETU )
                    {
                        // Apply model settings that were not setup by the normal MIMO models...
                        ApplyLTEMPETUSettings( em, false );
                    }
                    else
                    {
                        // This enables the correct setting of the delay type to path delay type
                        // for non-special MIMO models (as opposed to self-contained MIMO wired preset
                        // models).
                        for ( int i = 0; i < em.Channels.Length; i++ )
                        {
                            for ( int j = 0; j < em.Channels[i].Paths.Length; j++ )
                            {
                                em.Channels[i].Paths[j].DelayType = FadingPathDelayType.Fixed;
                            }
                        }
                    }
                }

                // Handle the special 3GPPHMobileSFN (ITU HMobileSFN) channel model by setting echos
                // weak or strong (as appropriate) if the user has not changed the setting...
                if (em.MIMOTechnology == FadingMIMOTechnology.DVB && em.DVBSettings.Scenario == DVBScenario.DVBHMobileSFN)
                {
                    switch (em.ChannelModel)
                    {
                        case FadingMIMOModel.DVBHSFNWeakLongEcho:
                            {
                                em.DVBSettings.EchoType = DVBEcho.WeakLong;
                            }
                            break;
                        case FadingMIMOModel.DVBHSFNStrongShortEcho:
                            {
                                em.DVBSettings.EchoType = DVBEcho.StrongShort;
                            }
                            break;
                        case FadingMIMOModel.DVBHSFNStrongLongEcho:
                            {
                                em.DVBSettings.EchoType = DVBEcho.StrongLong;
                            }
                            break;
                    }
                }

                // Notify the front-end that a model has been applied...
                Fading.Application.Events.OnModelApplied();

                // See if the cluster weights have changed...
                if ( origWeightsCount != newWeightsCount )
                {
                    // If so update the front-ened
                    Fading.Application.Events.OnEmulatorClusterNumberChanged( newWeightsCount, emulatorIndex );
                }
            }

            protected bool ShouldApplyModel( int emulatorIndex )
            {
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );

                switch ( em.MIMOTechnology )
                {
                    case FadingMIMOTechnology.MobileWiMax:
                    case FadingMIMOTechnology.DVB:
                        return (true);

                    case FadingMIMOTechnology.LTE:
                        switch ( em.ChannelModel )
                        {
                            // Special case 3GPP HST MIMO channel models should not be reapplied
                            // because they are one and done...
                            case FadingMIMOModel.LTEHighSpeedTrainOpenSpace:
                            case FadingMIMOModel.LTEHighSpeedTrainTunnel:

                            // Special case LTEMP case AWGN should not be reapplied either.
                            case FadingMIMOModel.LTEMovingPropagationAWGN:

                                return (false);
                            // All others should definitely be reapplled...
                            case FadingMIMOModel.LTEHighSpeedTrainLeakyCable:
                            case FadingMIMOModel.LTEMovingPropagationETU:
                            default:
                                return (true);

                        }
                    default:
                        return (false);
                }
            }

            protected void ApplyLTEMPETUSettings( FadingChannelEmulatorSettings em, bool reset )
            {
                for ( int iChan = 0; iChan < em.Channels.Length; iChan++ )
                {
                    if ( reset )
                    {
                        em.Channels[iChan].CarrierFrequency = 1.798755 * 1000 * 1000 * 1000;

                    }
                    for ( int jPath = 0; jPath < em.Channels[iChan].Paths.Length; jPath++ )
                    {
                        FadingPathSettings psp = em.Channels[iChan].Paths[jPath];
                        if ( em.PathConfigSource == Common.PathConfigSource.Standard )
                        {
                            psp.DopplerFrequency = 200;
                            if ( jPath < 9 ) // there are 9 path settings in this tap...
                            {
                                psp.DelayType = FadingPathDelayType.Moving;
                                psp.MaximumDelay = em.Channels[iChan].Paths[jPath].Delay + (0.000005);
                                psp.MinimumDelay = em.Channels[iChan].Paths[jPath].Delay - (0.000005);
                                psp.RateOfOscillation = 0.04;
                                psp.DopplerFrequency = 200;
                                psp.VehicleSpeed = 120;
                            }
                            else
                            {
                                psp.Enabled = false;
                                psp.DelayType = FadingPathDelayType.Fixed;
                            }

                        }
                    }

                }
            }

            protected void ApplyLTEMPAWGNSettings( FadingChannelEmulatorSettings em )
            {
                //*****************************
                // AWGN collapse channel to one path setting relevant asdditional path settings...
                // rayleigh, awgn, no satellite or whatever else is checked
                // doppler freq = 622.653 calc from (20hz(160Mhz/ctr freq))
                // pin these to their initial values
                // place defauklt values in the only enabled  path
                // 1.9GHz Power imbalance = 0
                // clear measured impairment
                // LTE with Cyclic Appex ignored

                // the required setting were determined by use of the customAWGN.bat batch file
                //*****************************
                for ( int iChan = 0; iChan < em.Channels.Length; iChan++ )
                {
                    em.Channels[iChan].CarrierFrequency = 1.92e9;
                    for ( int jPath = 0; jPath < em.Channels[iChan].Paths.Length; jPath++ )
                    {
                        em.Channels[iChan].Paths[jPath].Enabled = false;
                        em.Channels[iChan].Paths[jPath].DelayType = FadingPathDelayType.Fixed;
                    }
                    em.Channels[iChan].Paths[0].Enabled = true;
                    em.Channels[iChan].Paths[0].DelayType = FadingPathDelayType.Moving;
                    em.Channels[iChan].Paths[0].Delay = 0.0;
                    em.Channels[iChan].Paths[0].DelayBackup = 0.0;
                    em.Channels[iChan].Paths[0].DelayMinForCoupling = -0.0001;
                    em.Channels[iChan].Paths[0].DopplerFrequency = 622.653;
                    em.Channels[iChan].Paths[0].FadingType = FadingType.None;
                    em.Channels[iChan].Paths[0].Loss = 0.0;
                    em.Channels[iChan].Paths[0].MaximumDelay = (0.000005);
                    em.Channels[iChan].Paths[0].MinimumDelay = (-0.000005);
                    em.Channels[iChan].Paths[0].RateOfOscillation = 0.13;
                    em.Channels[iChan].Paths[0].SpectralShape = RayleighGenerationMethod.Classical6dB;
                    em.Channels[iChan].Paths[0].UseLogNormal = false;
                    em.Channels[iChan].Paths[0].VehicleSpeed = 350;
                }
            }

            protected void ApplyHighSpeedTrainSettings( Agilent.WelvoTix.Apps.Fading.Common.FadingSettings settings, FadingMIMOModel model, int emulatorIndex )
            {
                for ( int chanIndex = 0; chanIndex < settings.ChannelEmulators[emulatorIndex].Channels.Length; chanIndex++ )
                {
                    FadingChannelSettings chParams = settings.ChannelEmulators[emulatorIndex].Channels[chanIndex];

                    double bsmd = 0, bsid = 0, mxd = 0, ts = 0;
                    if ( model == FadingMIMOModel.LTEHighSpeedTrainTunnel )
                    {
                        bsmd = 2;
                        bsid = 150;
                        mxd = 1150;
                        ts = 300;
                    }
                    else if ( model == FadingMIMOModel.LTEHighSpeedTrainOpenSpace )
                    {
                        bsmd = 50;
                        bsid = 500;
                        mxd = 1340;
                        ts = 350;
                    }

                    FadingChannelSettings c = null;
                    if ( model == FadingMIMOModel.LTEHighSpeedTrainLeakyCable )
                    {
                        // This is a special case because the delaytype and path enable is
                        // driven by data in the models db files - the acils tables which
                        // have decorrelation distances, overlay, delay type and other 
                        // settings for each channel and path..
                        c = FadingProfiles.CreateHstLeakyCableChannel();
                    }
                    else
                    {
                        // Isolate the stored correlation pairs from the current channel in order
                        // to put  them into the default single path channel we are going to 
                        // create here...
                        c = FadingProfiles.CreateHstDefaultChannel();
                        c.DelayType = DelayType.HighSpeedTrain;
                        c.BaseStationMinimumDistance = bsmd;
                        c.BaseStationInitialDistance = bsid;
                        c.MaxDopplerFrequency = mxd;
                        c.TrainSpeed = ts;
                        c.Mode = chParams.Mode;
                        
                        for ( int pathIndex = 0; pathIndex < chParams.Paths.Length; pathIndex++ )
                        {
                            for ( int corIndex = 0; corIndex < chParams.Paths[pathIndex].CorrelationCoefficients.Length; corIndex++ )
                            {
                                ComplexSetting coef = chParams.Paths[pathIndex].CorrelationCoefficients[corIndex];
                                c.Paths[pathIndex].CorrelationCoefficients[corIndex]
                                = new ComplexSetting( coef.Real, coef.Imaginary );
                            }
                        }
                    }

                    // put the new channel in the array...
                    settings.ChannelEmulators[emulatorIndex].Channels[chanIndex] = c;

                }

            }


            protected void CalculateDefaultsForNoModel( FadingChannelEmulatorSettings settings )
            {
                FadingAntennaSetupSettings antennaConfig = settings.AntennaConfiguration;
                if (settings.CorrelationSource != Common.CorrelationSource.AntennaSetup)
                {
                    antennaConfig.RxAntennaConfiguration = AntennaConfiguration.ULA;
                    antennaConfig.RxAntennaPattern = AntennaPattern.OmniDirectional;
                    for (int x = 0; x < antennaConfig.NumberOfRxAntennas; x++)
                    {
                        antennaConfig.RxAntennas[x].Polarization = 0.0;
                        antennaConfig.RxAntennas[x].XCoordinate = 0.5 * x;
                        antennaConfig.RxAntennas[x].YCoordinate = 0.0;
                    }
                    antennaConfig.TxAntennaConfiguration = AntennaConfiguration.ULA;
                    antennaConfig.TxAntennaPattern = AntennaPattern.ThreeSector;
                    for (int x = 0; x < antennaConfig.NumberOfTxAntennas; x++)
                    {
                        antennaConfig.TxAntennas[x].Polarization = 0.0;
                        antennaConfig.TxAntennas[x].XCoordinate = 4 * x;
                        antennaConfig.TxAntennas[x].YCoordinate = 0.0;
                    }
                }

                for (int i = 0; i < settings.Channels.Length; i++)
                {
                    settings.Channels[i].DelayType = DelayType.Multipath;
                }

                if (settings.PathConfigSource != Common.PathConfigSource.Custom)
                {

                    // These defaults just work like the Non-MIMO siso behaviour's regardless
                    // of the number of antennas (by duplicating the same settings for 
                    // each pair.
                    double[] delayList = { 0, 0.00000003, 0.00000007, 0.00000009, 0.00000011, 0.00000019, 0.00000041 };
                    double[] lossList = { 0, 1, 2, 3, 8, 17.2, 20.8 };
                    double[] aoaList = { 147.34, 92.27, 51.16, 21.57, 123.34, 94.92, 19.19 };
                    double[] aodList = { 18.11, 9.8, 15.31, 22.78, 21.75, 25.7, 22.61 };

                    for (int i = 0; i < (antennaConfig.NumberOfTxAntennas * antennaConfig.NumberOfRxAntennas); i++)
                    {
                        settings.Channels[i].ChannelEnabled = true;
                        settings.Channels[i].CarrierFrequency = 2.4e9;
                        for (int j = 0; j < 24; j++)
                        {
                            settings.Channels[i].Paths[j].VehicleSpeed = 3;
                            settings.Channels[i].Paths[j].DopplerFrequency = 20.0 / 3.0;
                            settings.Channels[i].Paths[j].Enabled = false;
                            settings.Channels[i].Paths[j].FadingType = FadingType.Rayleigh;

                            // These are GUI defaults so they match the path configuration GUI
                            // provided the path enabled is set false when disabled.
                            settings.Channels[i].Paths[j].AngleOfArrival = 0;
                            settings.Channels[i].Paths[j].AngleOfDeparture = 0;
                            settings.Channels[i].Paths[j].ASAOA = 0.01;
                            settings.Channels[i].Paths[j].ASAOD = 0.01;
                            settings.Channels[i].Paths[j].DecorrelationLength = 20;
                            settings.Channels[i].Paths[j].DelayVariation =(5*0.000001);
                            settings.Channels[i].Paths[j].DelayVariationPeriod = 157.08;
                            settings.Channels[i].Paths[j].CarrierFrequencyCoupling = CarrierFrequencyCoupling.DopplerFrequency;
                            settings.Channels[i].Paths[j].UseLogNormal = false;
                            settings.Channels[i].Paths[j].LOSAOA = 90;
                            settings.Channels[i].Paths[j].Loss = 0;
                            settings.Channels[i].Paths[j].Delay = settings.Channels[i].Paths[j].DelayBackup = 0;
                            settings.Channels[i].Paths[j].PhaseShift = 0;
                            settings.Channels[i].Paths[j].SpectralShape = RayleighGenerationMethod.Classical6dB;
                            settings.Channels[i].Paths[j].RicianKFactor = 0;
                            settings.Channels[i].Paths[j].StandardDeviation = 10;
                            settings.Channels[i].Paths[j].DelayType = FadingPathDelayType.Fixed;
                        }
                        for (int j = 0; j < 6; j++)
                        {
                            settings.Channels[i].Paths[j].Enabled = true;
                            settings.Channels[i].Paths[j].Loss = lossList[j];
                            settings.Channels[i].Paths[j].Delay = settings.Channels[i].Paths[j].DelayBackup = delayList[j];
                            settings.Channels[i].Paths[j].AngleOfArrival = aoaList[j];
                            settings.Channels[i].Paths[j].AngleOfDeparture = aodList[j];
                            settings.Channels[i].Paths[j].ASAOA = 35;
                            settings.Channels[i].Paths[j].ASAOD = 2;
                        }
                    }
                }

                // And the correlations for those settings...
                for (int i = 0; i < settings.Channels.Length; i++)
                {
                    for (int j = 0; j < settings.Channels[i].Paths.Length; j++)
                    {
                        settings.Channels[i].Paths[j].CorrelationCoefficients[i].Real = 1;
                        settings.Channels[i].Paths[j].CorrelationCoefficients[i].Imaginary = 0;
                    }
                }
            }

            public void InvalidateDynamicFadingFile( int emulatorIndex )
            {
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );

                if ( em.UseDynamicFading )
                {
                    // Set the flag which tells us the file is already on the instrument 
                    // out_of_date...
                    em.DynamicFadingFileOutOfDate = true;
                    Fading.Application.
                        Events.OnEmulatorDynamicFadingDownloadRequiredChanged( true, emulatorIndex );
                }
            }

            static string OffendingScenarioName( DelayType type )
            {
                string ret = "";
                switch ( type )
                {
                    case DelayType.BirthDeath:
                        ret = "Birth Death";
                        break;
                    case DelayType.HighSpeedTrain:
                        ret = "High Speed Train";
                        break;
                    case DelayType.MovingPropagation:
                        ret = "Moving Propagation";
                        break;
                }
                return (ret);
            }

            public void ModelParameterChanged( int emulatorIndex )
            {
                FadingChannelEmulatorSettings em = Fading.GetEmulator( emulatorIndex );

                // Cant do anything 'smart' in the SISO setting context - unless is the coordinates 
                // scenario, but that is human controlled...
                if ( !(em.IsConfigurationMIMO) )
                {
                    return;
                }

                if ( !(CheckMIMOLicenses( em.MIMOTechnology, emulatorIndex )) )
                {
                    return;
                }

                // Make sure that we downgrade if it is a Beamforming MIMO configuration TxAnt=2 Rxant=4
                // to a MobileConfigurationMode = MobileStation...
                switch ( em.CorrelationType )
                {
                    case FadingCorrelationType.BeamForming_MIMO:
                        {
                            int rx = em.AntennaConfiguration.NumberOfRxAntennas;
                            int tx = em.AntennaConfiguration.NumberOfTxAntennas;
                            if ( rx == 4 && tx == 2 && em.LinkDirection == FadingMIMOLinkDirection.BaseStation )
                            {
                                em.LinkDirection = FadingMIMOLinkDirection.MobileStation;
                            }
                        }
                        break;
                }
                FadingMIMOModel selectedModel = FadingProfiles.GetModel( em );

                if ( em.MIMOTechnology == FadingMIMOTechnology.LTE )
                {
                    if ( em.LTESettings.Scenario == LTEScenarios.HSTO
                        || em.LTESettings.Scenario == LTEScenarios.HSTT )
                    {
                        if ( em.UseDynamicFading )
                        {
                            string off = OffendingScenarioName( DelayType.HighSpeedTrain );
                            FadingMessageManager.Error( string.Format( CultureInfo.CurrentCulture,
                                "{0} disabled when dynamic fading is enabled.", off ) );
                            return;
                        }
                    }
                }

                if ( selectedModel == FadingMIMOModel.Default )
                {
                    em.PathConfigSource = Common.PathConfigSource.Custom;
                    em.CorrelationSource = Common.CorrelationSource.CorrelationMatrix;
                }
                ModelChanged( selectedModel, emulatorIndex );
            }
        }
    }
}

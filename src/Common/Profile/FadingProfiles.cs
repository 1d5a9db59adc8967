/*
 * Turns the fading channel emulator's settings object into one FadingMIMOModel value by walking
 * nested switch statements. GetModel first copies every per-technology setting it might need into
 * locals. It then branches on the selected MIMO technology and, inside that, on the scenario and
 * on whichever extra settings that technology distinguishes: link direction, Doppler, speed,
 * multiprobe state, angular spread, antenna type, cell coverage or frequency band. Each
 * combination the switches list returns its model at once; any other combination breaks outward
 * and ends at FadingMIMOModel.Default. The method keeps no state between calls and assigns nothing
 * back to the settings object, so callers can call it as often as they like.
 */
using System;
using System.Collections.Generic;

using Agilent.WelvoTix.Apps.Fading.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// Class FadingProfiles.
    /// </summary>
    public static partial class FadingProfiles
    {
        #region Public Methods

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns>FadingMIMOModel.</returns>
        public static FadingMIMOModel GetModel(FadingChannelEmulatorSettings em)
        {
            // Every setting is read up front, before the technology is known, so em and each
            // nested settings object (MobileWiMaxSettings, LTESettings, DVBSettings,
            // CDMA2000Settings and the rest) are dereferenced on every call, whatever technology
            // is selected. A null em, or any null nested settings object, therefore throws
            // NullReferenceException in this block before any switch runs. Adding a new technology
            // means adding its reads here and a matching case below. Removing a read here is only
            // possible once no branch below uses that local.
            var technology = em.MIMOTechnology;
            // The link direction splits several technologies into base-station and mobile-station
            // model families: LTE fading, MobileWiMax, CDMA2000, WCDMA and HSPA. The remaining
            // technologies ignore it entirely. If direction holds neither BaseStation nor
            // MobileStation, every direction switch below falls through its break chain and the
            // method returns FadingMIMOModel.Default.
            var direction = em.LinkDirection;
            // The band is compared with numeric case labels in the CDMA2000, xEVDO, cdmaOne and
            // HSPA branches. It is the only local the method ever reassigns, in the HSPA
            // normalisation step below. Because it is a numeric copy taken here, that reassignment
            // changes only this local and never em.FrequencyBand.
            var frequencyBand = em.FrequencyBand;

            var wiMAXScenario = em.MobileWiMaxSettings.Scenario;
            var lteScenario = em.LTESettings.Scenario;
            // The LTE Doppler choice matters only for the EPA, ETU and EVA scenarios, where it
            // picks the HD, LD or MD model. Every other LTE scenario ignores it.
            var lteDoppler = em.LTESettings.LTEDopplerFrequency;
            var dvbScenario = em.DVBSettings.Scenario;
            // The echo type is consulted only when the DVB scenario is DVBHMobileSFN. The other
            // DVB scenarios each map to a single model whatever echo is set.
            var dvbEcho = em.DVBSettings.EchoType;
            var cdma2000Scenario = em.CDMA2000Settings.Scenario;
            var wcdmaScenario = em.WCDMASettings.Scenario;
            var gsmEdgeScenario = em.GSMEDGESettings.Scenario;
            var cost259Scenario = em.COST259Settings.Scenario;
            var evdoScenario = em.EVDOSettings.Scenario;
            var tdscdmaScenario = em.TDSCDMASettings.Scenario;
            var cdmaOneScenario = em.CDMAoneSettings.Scenario;
            var hspaScenario = em.HSPASettings.Scenario;
            var tetraScenario = em.TETRASettings.Scenario;
            var fixedWIMAXScenario = em.FixedWiMaxSettings.Scenario;
            // The Fixed WiMAX antenna type and cell coverage together with the scenario form a
            // three-level key. Each SUI scenario has an Omni and a Thirty family of models, and
            // each family is split by coverage.
            var fixedWIMAXAntennaType = em.FixedWiMaxSettings.AntennaType;
            var fixedWIMAXCellCoverage = em.FixedWiMaxSettings.CellCoverage;
            var wirelessLANScenario = em.WirelessLANSettings.Scenario;
            // The angular spread is used only by LTEScenarios.SingleClusterSCME, where Narrow and
            // Wide choose different models. It is ignored for every other scenario.
            var lteASAoASpread = em.LTESettings.ASAoASpread;
            // The LTE speed selects Low or Middle variants of the over-the-air scenarios; a speed
            // value outside those two yields Default for every scenario that checks it.
            // ModifiedWINNER and the fading scenarios never look at it.
            var lteSpeed = em.LTESettings.LTESpeed;
            // This flag is tested with a plain if, so it is a bool: when true, each over-the-air
            // LTE scenario returns its Multiprobe-suffixed model; when false it returns the plain
            // model.
            var multiprobeState = em.LTESettings.MultiprobeState;

            // Every case of this switch either returns directly or breaks out to the final return
            // FadingMIMOModel.Default at the end of the method. That final return is the single
            // fallback for all unlisted combinations, so no branch throws for unsupported
            // settings: it quietly yields Default instead.
            switch (technology)
            {
                case FadingMIMOTechnology.LTE:
                    // This first LTE switch handles the five high-speed-train and
                    // moving-propagation scenarios, which need no direction, Doppler, speed or
                    // multiprobe input. It has no default section, so any other scenario falls
                    // through to the second switch below instead of leaving the LTE case. Moving
                    // one of these scenarios into the second switch would be harmless as long as
                    // it still returns before any direction check.
                    switch (lteScenario)
                    {
                        case LTEScenarios.HSTO:
                            return FadingMIMOModel.LTEHighSpeedTrainOpenSpace;
                        case LTEScenarios.HSTT:
                            return FadingMIMOModel.LTEHighSpeedTrainTunnel;
                        case LTEScenarios.HSTLC:
                            return FadingMIMOModel.LTEHighSpeedTrainLeakyCable;
                        case LTEScenarios.MPAWGN:
                            return FadingMIMOModel.LTEMovingPropagationAWGN;
                        case LTEScenarios.MPETU:
                            return FadingMIMOModel.LTEMovingPropagationETU;
                    }

                    // This second switch sees only scenarios the first switch did not return for.
                    // A scenario listed in neither switch reaches the break after it and the
                    // method returns Default.
                    switch (lteScenario)
                    {
                        case LTEScenarios.EPA:
                            // EPA, ETU and EVA share one two-level grid: direction picks the
                            // base-station or mobile-station family, then Doppler picks HD, LD or
                            // MD. For example EPA with MobileStation and LTEDoppler.Medium returns
                            // LTEMobileStationEPAMD, and EPA with BaseStation and LTEDoppler.Low
                            // returns LTEBaseStationEPALD.
                            switch (direction)
                            {
                                case FadingMIMOLinkDirection.BaseStation:
                                    switch (lteDoppler)
                                    {
                                        case LTEDoppler.High:
                                            return FadingMIMOModel.LTEBaseStationEPAHD;
                                        case LTEDoppler.Low:
                                            return FadingMIMOModel.LTEBaseStationEPALD;
                                        case LTEDoppler.Medium:
                                            return FadingMIMOModel.LTEBaseStationEPAMD;
                                    }
                                    // Reached only when the Doppler value is none of High, Low or
                                    // Medium. This break leaves the direction switch, the break
                                    // after it leaves the scenario switch, the LTE break leaves
                                    // the technology switch, and the method returns Default.
                                    break;
                                case FadingMIMOLinkDirection.MobileStation:
                                    switch (lteDoppler)
                                    {
                                        case LTEDoppler.High:
                                            return FadingMIMOModel.LTEMobileStationEPAHD;
                                        case LTEDoppler.Low:
                                            return FadingMIMOModel.LTEMobileStationEPALD;
                                        case LTEDoppler.Medium:
                                            return FadingMIMOModel.LTEMobileStationEPAMD;
                                    }
                                    break;
                            }
                            // Also reached when direction is neither BaseStation nor
                            // MobileStation, giving Default for EPA.
                            break;
                        // Same direction-then-Doppler grid as EPA, yielding the six ETU models.
                        case LTEScenarios.ETU:
                            switch (direction)
                            {
                                case FadingMIMOLinkDirection.BaseStation:
                                    switch (lteDoppler)
                                    {
                                        case LTEDoppler.High:
                                            return FadingMIMOModel.LTEBaseStationETUHD;
                                        case LTEDoppler.Low:
                                            return FadingMIMOModel.LTEBaseStationETULD;
                                        case LTEDoppler.Medium:
                                            return FadingMIMOModel.LTEBaseStationETUMD;
                                    }
                                    // An unlisted Doppler value for base-station ETU reaches this
                                    // break and, through the outer breaks, Default.
                                    break;
                                case FadingMIMOLinkDirection.MobileStation:
                                    switch (lteDoppler)
                                    {
                                        case LTEDoppler.High:
                                            return FadingMIMOModel.LTEMobileStationETUHD;
                                        case LTEDoppler.Low:
                                            return FadingMIMOModel.LTEMobileStationETULD;
                                        case LTEDoppler.Medium:
                                            return FadingMIMOModel.LTEMobileStationETUMD;
                                    }
                                    break;
                            }
                            break;
                        // Same grid again for EVA. Keeping the three blocks identical in shape
                        // means a new Doppler level must be added to all six inner switches, or
                        // the missed combinations silently map to Default.
                        case LTEScenarios.EVA:
                            switch (direction)
                            {
                                case FadingMIMOLinkDirection.BaseStation:
                                    switch (lteDoppler)
                                    {
                                        case LTEDoppler.High:
                                            return FadingMIMOModel.LTEBaseStationEVAHD;
                                        case LTEDoppler.Low:
                                            return FadingMIMOModel.LTEBaseStationEVALD;
                                        case LTEDoppler.Medium:
                                            return FadingMIMOModel.LTEBaseStationEVAMD;
                                    }
                                    break;
                                case FadingMIMOLinkDirection.MobileStation:
                                    switch (lteDoppler)
                                    {
                                        case LTEDoppler.High:
                                            return FadingMIMOModel.LTEMobileStationEVAHD;
                                        case LTEDoppler.Low:
                                            return FadingMIMOModel.LTEMobileStationEVALD;
                                        case LTEDoppler.Medium:
                                            return FadingMIMOModel.LTEMobileStationEVAMD;
                                    }
                                    break;
                            }
                            break;
                        // The over-the-air scenarios start here. Speed chooses Low or Middle, and
                        // within each the multiprobe flag picks between two models. For example
                        // ModifiedSCMEMicro with LTESpeed.Middle and multiprobeState true returns
                        // LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe; with the flag false it
                        // returns LTEOTAModifiedSCMEMicroMiddleSpeed.
                        case LTEScenarios.ModifiedSCMEMicro:
                            switch (lteSpeed)
                            {
                                case LTESpeed.Low:
                                    // The Multiprobe check comes before the plain return, so the
                                    // flag is the last deciding input for each speed.
                                    if (multiprobeState) return FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeed;
                                case LTESpeed.Middle:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeed;
                            }
                            // Reached only for a speed other than Low or Middle; the outer breaks
                            // then lead to Default.
                            break;
                        // ModifiedWINNER is the only over-the-air scenario that ignores speed
                        // entirely, so it always returns one of two models, chosen by the
                        // multiprobe flag alone.
                        case LTEScenarios.ModifiedWINNER:
                            if (multiprobeState) return FadingMIMOModel.LTEOTAWinnerIIMultiprobe;
                            return FadingMIMOModel.LTEOTAWinnerII;
                        // Same speed-then-multiprobe pattern as ModifiedSCMEMicro, giving four
                        // SCMEMacro models.
                        case LTEScenarios.SCMEMacro:
                            switch (lteSpeed)
                            {
                                case LTESpeed.Low:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTASCMEMacroLowSpeed;
                                case LTESpeed.Middle:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTASCMEMacroMiddleSpeed;
                            }
                            break;
                        // Same pattern for SCMEMicro, again four models, with any other speed
                        // falling to Default.
                        case LTEScenarios.SCMEMicro:
                            switch (lteSpeed)
                            {
                                case LTESpeed.Low:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTASCMEMicroLowSpeed;
                                case LTESpeed.Middle:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTASCMEMicroMiddleSpeed;
                            }
                            break;
                        // Same pattern for SingleClusterEPA: Low or Middle speed, each with and
                        // without multiprobe.
                        case LTEScenarios.SingleClusterEPA:
                            switch (lteSpeed)
                            {
                                case LTESpeed.Low:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTASingleClusterEPALowSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTASingleClusterEPALowSpeed;
                                case LTESpeed.Middle:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeed;
                            }
                            break;
                        // SingleClusterSCME adds a third input: speed, then angular spread, then
                        // multiprobe, giving eight models. For example LTESpeed.Low,
                        // LTEASAoASpread.Wide and multiprobeState false return
                        // LTEOTASingleClusterSCMELowSpeedWide.
                        case LTEScenarios.SingleClusterSCME:
                            switch (lteSpeed)
                            {
                                case LTESpeed.Low:
                                    switch (lteASAoASpread)
                                    {
                                        case LTEASAoASpread.Narrow:
                                            if (multiprobeState) return FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrowMultiprobe;
                                            return FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrow;
                                        case LTEASAoASpread.Wide:
                                            if (multiprobeState) return FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWideMultiprobe;
                                            return FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWide;
                                    }
                                    // An angular spread other than Narrow or Wide at low speed
                                    // breaks out here and ends at Default.
                                    break;
                                // The Middle-speed models are named without SCME in them; they are
                                // the Middle counterparts of the Low-speed ones above and are used
                                // as named.
                                case LTESpeed.Middle:
                                    switch (lteASAoASpread)
                                    {
                                        case LTEASAoASpread.Narrow:
                                            if (multiprobeState) return FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrowMultiprobe;
                                            return FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrow;
                                        case LTEASAoASpread.Wide:
                                            if (multiprobeState) return FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWideMultiprobe;
                                            return FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWide;
                                    }
                                    break;
                            }
                            // Reached for a speed other than Low or Middle, or after an unmatched
                            // spread at either speed.
                            break;
                        // TwoDUniform follows the same speed-then-multiprobe pattern as the other
                        // over-the-air scenarios, giving four models.
                        case LTEScenarios.TwoDUniform:
                            switch (lteSpeed)
                            {
                                case LTESpeed.Low:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTA2DUniformLowSpeed;
                                case LTESpeed.Middle:
                                    if (multiprobeState) return FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe;
                                    return FadingMIMOModel.LTEOTA2DUniformMiddleSpeed;
                            }
                            break;
                    }
                    // Ends the LTE case for any scenario, speed, Doppler, direction or spread
                    // combination not listed above; control continues to the final Default return.
                    break;
                // MobileWiMax branches on direction first, then on one of three ITU scenarios,
                // giving six models. For example MobileStation with ITUVehicularAHighSpeed returns
                // MobileWiMaxMobileStationVAHS. Any other scenario, or a direction that is neither
                // of the two, returns Default.
                case FadingMIMOTechnology.MobileWiMax:
                    switch (direction)
                    {
                        case FadingMIMOLinkDirection.BaseStation:
                            switch (wiMAXScenario)
                            {
                                case MobileWiMaxScenarios.ITUPedestrianB:
                                    return FadingMIMOModel.MobileWiMaxBaseStationPB;
                                case MobileWiMaxScenarios.ITUVehicularA:
                                    return FadingMIMOModel.MobileWiMaxBaseStationVA;
                                case MobileWiMaxScenarios.ITUVehicularAHighSpeed:
                                    return FadingMIMOModel.MobileWiMaxBaseStationVAHS;
                            }
                            break;
                        case FadingMIMOLinkDirection.MobileStation:
                            switch (wiMAXScenario)
                            {
                                case MobileWiMaxScenarios.ITUPedestrianB:
                                    return FadingMIMOModel.MobileWiMaxMobileStationPB;
                                case MobileWiMaxScenarios.ITUVehicularA:
                                    return FadingMIMOModel.MobileWiMaxMobileStationVA;
                                case MobileWiMaxScenarios.ITUVehicularAHighSpeed:
                                    return FadingMIMOModel.MobileWiMaxMobileStationVAHS;
                            }
                            break;
                    }
                    // Reached when direction or scenario matched nothing in the MobileWiMax
                    // switches.
                    break;
                // DVB ignores direction. Four scenarios map to one model each; only DVBHMobileSFN
                // looks further, at the echo type.
                case FadingMIMOTechnology.DVB:
                    switch (dvbScenario)
                    {
                        case DVBScenario.DVBHMobileSFN:
                            // Three echo types are listed: StrongLong, StrongShort and WeakLong.
                            // An echo type outside these three breaks out and the method returns
                            // Default.
                            switch (dvbEcho)
                            {
                                case DVBEcho.StrongLong:
                                    return FadingMIMOModel.DVBHSFNStrongLongEcho;
                                case DVBEcho.StrongShort:
                                    return FadingMIMOModel.DVBHSFNStrongShortEcho;
                                case DVBEcho.WeakLong:
                                    return FadingMIMOModel.DVBHSFNWeakLongEcho;
                            }
                            break;
                        case DVBScenario.DVBHPI:
                            return FadingMIMOModel.DVBHPortableIndoor;
                        case DVBScenario.DVBHPO:
                            return FadingMIMOModel.DVBHPortableOutdoor;
                        case DVBScenario.DVBTMobileTU6:
                            return FadingMIMOModel.DVBTMobileTU6;
                        case DVBScenario.DVBTP16:
                            return FadingMIMOModel.DVBTP16;
                    }
                    break;
                // CDMA2000 splits by direction. The base-station side lists Case1 to Case4, while
                // the mobile-station side lists Case1 to Case6, so Case5 or Case6 with BaseStation
                // returns Default.
                case FadingMIMOTechnology.CDMA2000:
                    switch (direction)
                    {
                        case FadingMIMOLinkDirection.BaseStation:
                            switch (cdma2000Scenario)
                            {
                                case CDMA2000Scenario.Case1:
                                    return FadingMIMOModel.CDMA2000BaseStationCaseOne;
                                case CDMA2000Scenario.Case2:
                                    return FadingMIMOModel.CDMA2000BaseStationCaseTwo;
                                case CDMA2000Scenario.Case3:
                                    return FadingMIMOModel.CDMA2000BaseStationCaseThree;
                                case CDMA2000Scenario.Case4:
                                    return FadingMIMOModel.CDMA2000BaseStationCaseFour;
                            }
                            break;
                        case FadingMIMOLinkDirection.MobileStation:
                            switch (cdma2000Scenario)
                            {
                                // Only the mobile-station Case2 depends on the frequency band;
                                // every other mobile case maps to a single model.
                                case CDMA2000Scenario.Case1:
                                    return FadingMIMOModel.CDMA2000MobileStationCaseOne;
                                case CDMA2000Scenario.Case2:
                                    // The band chooses between two Case2 models: 0x1, 0x4, 0x6 or
                                    // 0x8 give CaseTwoTwo, and any other value, including 0 or a
                                    // band no other branch lists, gives CaseTwoOne. For example
                                    // band 4 returns CDMA2000MobileStationCaseTwoTwo and band 5
                                    // returns CDMA2000MobileStationCaseTwoOne.
                                    switch (frequencyBand)
                                    {
                                        case 0x1:
                                        case 0x4:
                                        case 0x6:
                                        case 0x8:
                                            return FadingMIMOModel.CDMA2000MobileStationCaseTwoTwo;
                                        // Because this default section returns, the inner switch
                                        // always returns, and the end of the Case2 section cannot
                                        // be reached; that is why no break follows it, as C#
                                        // requires each switch section's end to be unreachable.
                                        default:
                                            return FadingMIMOModel.CDMA2000MobileStationCaseTwoOne;
                                    }

                                case CDMA2000Scenario.Case3:
                                    return FadingMIMOModel.CDMA2000MobileStationCaseThree;
                                case CDMA2000Scenario.Case4:
                                    return FadingMIMOModel.CDMA2000MobileStationCaseFour;
                                case CDMA2000Scenario.Case5:
                                    return FadingMIMOModel.CDMA2000MobileStationCaseFive;
                                case CDMA2000Scenario.Case6:
                                    return FadingMIMOModel.CDMA2000MobileStationCaseSix;
                            }
                            // Reached for a mobile-station scenario outside Case1 to Case6.
                            break;
                    }
                    break;

                // WCDMA checks the three high-speed-train scenarios first, before direction, so
                // these three return the same model for base and mobile stations.
                case FadingMIMOTechnology.WCDMA:
                    switch (wcdmaScenario)
                    {
                        case WCDMAScenario.HSTLC:
                            return FadingMIMOModel.WCDMAHighSpeedTrainLeakyCable;
                        case WCDMAScenario.HSTO:
                            return FadingMIMOModel.WCDMAHighSpeedTrainOpenSpace;
                        case WCDMAScenario.HSTT:
                            return FadingMIMOModel.WCDMAHighSpeedTrainTunnel;
                        // Every other WCDMA scenario lands in this default section and is then
                        // split by direction. A scenario that no inner switch lists, or an unknown
                        // direction, breaks out to Default.
                        default:
                            switch (direction)
                            {
                                case FadingMIMOLinkDirection.BaseStation:
                                    // The base-station side lists Case1 to Case4 plus BirthDeath
                                    // and MovingPropagation; Case5 or Case6 with BaseStation
                                    // returns Default.
                                    switch (wcdmaScenario)
                                    {
                                        case WCDMAScenario.Case1:
                                            // The base-station BirthDeath and MovingPropagation
                                            // models carry Case in their names while the
                                            // mobile-station ones do not; each name is used
                                            // exactly as declared in FadingMIMOModel.
                                            return FadingMIMOModel.WCDMABaseStationCaseOne;
                                        case WCDMAScenario.Case2:
                                            return FadingMIMOModel.WCDMABaseStationCaseTwo;
                                        case WCDMAScenario.Case3:
                                            return FadingMIMOModel.WCDMABaseStationCaseThree;
                                        case WCDMAScenario.Case4:
                                            return FadingMIMOModel.WCDMABaseStationCaseFour;
                                        case WCDMAScenario.BirthDeath:
                                            return FadingMIMOModel.WCDMABaseStationCaseBirthDeath;
                                        case WCDMAScenario.MovingPropagation:
                                            return FadingMIMOModel.WCDMABaseStationCaseMovingPropagation;
                                    }
                                    break;
                                case FadingMIMOLinkDirection.MobileStation:
                                    // The mobile-station side lists all six numbered cases plus
                                    // BirthDeath and MovingPropagation, eight models in total.
                                    switch (wcdmaScenario)
                                    {
                                        case WCDMAScenario.Case1:
                                            return FadingMIMOModel.WCDMAMobileStationCaseOne;
                                        case WCDMAScenario.Case2:
                                            return FadingMIMOModel.WCDMAMobileStationCaseTwo;
                                        case WCDMAScenario.Case3:
                                            return FadingMIMOModel.WCDMAMobileStationCaseThree;
                                        case WCDMAScenario.Case4:
                                            return FadingMIMOModel.WCDMAMobileStationCaseFour;
                                        case WCDMAScenario.Case5:
                                            return FadingMIMOModel.WCDMAMobileStationCaseFive;
                                        case WCDMAScenario.Case6:
                                            return FadingMIMOModel.WCDMAMobileStationCaseSix;
                                        case WCDMAScenario.BirthDeath:
                                            return FadingMIMOModel.WCDMAMobileStationBirthDeath;
                                        case WCDMAScenario.MovingPropagation:
                                            return FadingMIMOModel.WCDMAMobileStationMovingPropagation;
                                    }
                                    break;
                            }
                            // This break and the one after it are the only exits to Default from
                            // the WCDMA branch.
                            break;
                    }
                    break;

                // GSMEDGE ignores direction and frequency band; each of the twelve listed
                // scenarios maps to one model. For example HTx6Tap2 returns GSMEDGEHTxSixTapTwo.
                // Any other scenario value returns Default.
                case FadingMIMOTechnology.GSMEDGE:
                    switch (gsmEdgeScenario)
                    {
                        case GSMEDGEScenario.RAx1:
                            return FadingMIMOModel.GSMEDGERAxOne;
                        case GSMEDGEScenario.RAx2:
                            return FadingMIMOModel.GSMEDGERAxTwo;
                        case GSMEDGEScenario.HTx12Tap1:
                            return FadingMIMOModel.GSMEDGEHTxTwelveTapOne;
                        case GSMEDGEScenario.HTx12Tap2:
                            return FadingMIMOModel.GSMEDGEHTxTwelveTapTwo;
                        case GSMEDGEScenario.HTx6Tap1:
                            return FadingMIMOModel.GSMEDGEHTxSixTapOne;
                        case GSMEDGEScenario.HTx6Tap2:
                            return FadingMIMOModel.GSMEDGEHTxSixTapTwo;
                        case GSMEDGEScenario.TUx12Tap1:
                            return FadingMIMOModel.GSMEDGETUxTwelveTapOne;
                        case GSMEDGEScenario.TUx12Tap2:
                            return FadingMIMOModel.GSMEDGETUxTwelveTapTwo;
                        case GSMEDGEScenario.TUx6Tap1:
                            return FadingMIMOModel.GSMEDGETUxSixTapOne;
                        case GSMEDGEScenario.TUx6Tap2:
                            return FadingMIMOModel.GSMEDGETUxSixTapTwo;
                        case GSMEDGEScenario.EQx:
                            return FadingMIMOModel.GSMEDGEEQx;
                        case GSMEDGEScenario.TIx:
                            return FadingMIMOModel.GSMEDGETIx;
                    }
                    break;
                // COST259 likewise ignores direction and band and maps three scenarios to three
                // models, with any other value giving Default.
                case FadingMIMOTechnology.COST259:
                    switch (cost259Scenario)
                    {
                        case COST259Scenario.TUx20Tap:
                            return FadingMIMOModel.COST259TUxTwentyT;
                        case COST259Scenario.RAx10Tap:
                            return FadingMIMOModel.COST259RAxTenT;
                        case COST259Scenario.HTx20Tap:
                            return FadingMIMOModel.COST259HTxTwentyT;
                    }
                    break;

                // xEVDO ignores direction. Config1 to Config4 each split on the band: 5 or 11
                // choose the model ending in Two, and every other band chooses the one ending in
                // One. Config5 has a single model whatever the band.
                case FadingMIMOTechnology.xEVDO:
                    switch (evdoScenario)
                    {
                        case EVDOScenario.Config1:
                            // For example Config1 with band 11 returns OnexEVDOConfigOneTwo, while
                            // Config1 with band 10 or band 0 returns OnexEVDOConfigOneOne.
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingMIMOModel.OnexEVDOConfigOneTwo;
                                // Each of these inner switches has a default that returns, so none
                                // of the Config1 to Config4 sections can fall off its end and none
                                // needs a break.
                                default:
                                    return FadingMIMOModel.OnexEVDOConfigOneOne;
                            }
                        case EVDOScenario.Config2:
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingMIMOModel.OnexEVDOConfigTwoTwo;
                                default:
                                    return FadingMIMOModel.OnexEVDOConfigTwoOne;
                            }
                        case EVDOScenario.Config3:
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingMIMOModel.OnexEVDOConfigThreeTwo;
                                default:
                                    return FadingMIMOModel.OnexEVDOConfigThreeOne;
                            }
                        case EVDOScenario.Config4:
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingMIMOModel.OnexEVDOConfigFourTwo;
                                default:
                                    return FadingMIMOModel.OnexEVDOConfigFourOne;
                            }
                        case EVDOScenario.Config5:
                            // Only a scenario outside Config1 to Config5 reaches the break after
                            // this switch and so returns Default.
                            return FadingMIMOModel.OnexEVDOConfigFive;
                    }
                    break;

                // TDSCDMA ignores direction and band and maps three cases to three models.
                case FadingMIMOTechnology.TDSCDMA:
                    switch (tdscdmaScenario)
                    {
                        case TDSCDMAScenario.Case1:
                            return FadingMIMOModel.TDSCDMACaseOne;
                        case TDSCDMAScenario.Case2:
                            return FadingMIMOModel.TDSCDMACaseTwo;
                        case TDSCDMAScenario.Case3:
                            return FadingMIMOModel.TDSCDMACaseThree;
                    }
                    break;

                // cdmaOne ignores direction; only Case2 looks at the band.
                case FadingMIMOTechnology.cdmaOne:
                    switch (cdmaOneScenario)
                    {
                        case CDMAoneScenario.Case1:
                            return FadingMIMOModel.cdmaOneCaseOne;
                        case CDMAoneScenario.Case2:
                            // Unlike the CDMA2000 and xEVDO band switches, this one has no
                            // default: band 0 gives cdmaOneCaseTwoZero, band 1 gives
                            // cdmaOneCaseTwoOne, and any other band, such as 2, breaks out and the
                            // method returns Default.
                            switch (frequencyBand)
                            {
                                case 0:
                                    return FadingMIMOModel.cdmaOneCaseTwoZero;
                                case 1:
                                    return FadingMIMOModel.cdmaOneCaseTwoOne;
                            }
                            // Reached only for Case2 with a band other than 0 or 1.
                            break;
                        case CDMAoneScenario.Case3:
                            return FadingMIMOModel.cdmaOneCaseThree;
                        case CDMAoneScenario.Case4:
                            return FadingMIMOModel.cdmaOneCaseFour;
                        case CDMAoneScenario.Case5:
                            return FadingMIMOModel.cdmaOneCaseFive;
                    }
                    break;

                // HSPA checks the three high-speed-train scenarios first; they return before the
                // band is normalised or direction is looked at, so they give the same model for
                // either direction and any band.
                case FadingMIMOTechnology.HSPA:
                    switch (hspaScenario)
                    {
                        case HSPAScenario.HSTLC:
                            return FadingMIMOModel.HSPAHighSpeedTrainLeakyCable;
                        case HSPAScenario.HSTO:
                            return FadingMIMOModel.HSPAHighSpeedTrainOpenSpace;
                        case HSPAScenario.HSTT:
                            return FadingMIMOModel.HSPAHighSpeedTrainTunnel;
                        // Every remaining HSPA scenario runs through band normalisation and then
                        // the direction split below.
                        default:
                            // The list holds the eighteen band values the base-station tables
                            // below recognise: 1, 2, 3, 4, 9, 10 (0xa), 25 (0x19), 5, 6, 8, 19
                            // (0x13), 20, 7, 11 (0xb), 21 (0x15), 12, 13 and 14 (0xc to 0xe). It
                            // is rebuilt on every call that reaches this branch. Any change to the
                            // band groups in the switches below must be mirrored here, or a band
                            // could pass this check yet match no case, or be reset when it should
                            // not be.
                            var availableFrequencyBands = new List<int>();
                            availableFrequencyBands.Add(0x1);
                            availableFrequencyBands.Add(0x2);
                            availableFrequencyBands.Add(0x3);
                            availableFrequencyBands.Add(0x4);
                            availableFrequencyBands.Add(0x9);
                            availableFrequencyBands.Add(0xa);
                            availableFrequencyBands.Add(0x19);
                            availableFrequencyBands.Add(0x5);
                            availableFrequencyBands.Add(0x6);
                            availableFrequencyBands.Add(0x8);
                            availableFrequencyBands.Add(0x13);
                            availableFrequencyBands.Add(20);
                            availableFrequencyBands.Add(0x7);
                            availableFrequencyBands.Add(0xb);
                            availableFrequencyBands.Add(0x15);
                            availableFrequencyBands.Add(0xc);
                            availableFrequencyBands.Add(0xd);
                            availableFrequencyBands.Add(0xe);
                            // A band outside the list is replaced by 0x1 in the local copy only.
                            // For example band 16 is not listed, becomes 1, and so base-station
                            // Case3 returns HSDPACaseThreeOne, while band 19 (0x13) is listed,
                            // stays 19, and base-station Case3 returns HSDPACaseThreeTwo.
                            if (!availableFrequencyBands.Contains(frequencyBand))
                            {
                                frequencyBand = 0x1;
                            }
                            // The base-station side returns HSDPA-prefixed models and the
                            // mobile-station side HSUPA-prefixed ones; a direction that is neither
                            // breaks out to Default.
                            switch (direction)
                            {
                                case FadingMIMOLinkDirection.BaseStation:
                                    switch (hspaScenario)
                                    {
                                        case HSPAScenario.Case1:
                                            // Every base-station band switch uses the same five
                                            // groups, which together cover exactly the eighteen
                                            // listed values: 1, 2, 3, 4, 9, 10 and 25 give the
                                            // model ending One; 5, 6, 8, 19 and 20 give Two; 7
                                            // gives Three; 11 and 21 give Four; 12, 13 and 14 give
                                            // Five. After normalisation every base-station band
                                            // therefore falls into one of these groups.
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseOneOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseOneTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseOneThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseOneFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseOneFive;
                                            }
                                            // A listed base-station scenario reaches a break like
                                            // this one only if a band value is added to the list
                                            // above without being added to the groups.
                                            break;
                                        // Case2 uses the same five band groups, returning
                                        // HSDPACaseTwoOne through HSDPACaseTwoFive.
                                        case HSPAScenario.Case2:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseTwoOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseTwoTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseTwoThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseTwoFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseTwoFive;
                                            }
                                            break;
                                        // Case3 uses the same five band groups. For example band
                                        // 12 (0xc) returns HSDPACaseThreeFive.
                                        case HSPAScenario.Case3:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseThreeOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseThreeTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseThreeThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseThreeFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseThreeFive;
                                            }
                                            break;
                                        // Case4 uses the same five band groups, returning
                                        // HSDPACaseFourOne through HSDPACaseFourFive.
                                        case HSPAScenario.Case4:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseFourOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseFourTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseFourThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseFourFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseFourFive;
                                            }
                                            break;
                                        // Case5 exists only on the base-station side; with
                                        // MobileStation it returns Default.
                                        case HSPAScenario.Case5:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseFiveOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseFiveTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseFiveThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseFiveFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseFiveFive;
                                            }
                                            break;
                                        // Case6 is likewise base-station only, with the same five
                                        // band groups.
                                        case HSPAScenario.Case6:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseSixOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseSixTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseSixThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseSixFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseSixFive;
                                            }
                                            break;
                                        // Case8 is the last numbered case listed here and is
                                        // base-station only. Any HSPA scenario value not listed in
                                        // this switch, numbered or otherwise, reaches the break
                                        // after it and returns Default.
                                        case HSPAScenario.Case8:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPACaseEightOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPACaseEightTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPACaseEightThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPACaseEightFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPACaseEightFive;
                                            }
                                            break;
                                        // The three ITU scenarios return the HSDPAPA, HSDPAPB and
                                        // HSDPAVA families, again split by the same five band
                                        // groups; for example ITUPedestrianA with band 21 (0x15)
                                        // returns HSDPAPAFour.
                                        case HSPAScenario.ITUPedestrianA:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPAPAOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPAPATwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPAPAThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPAPAFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPAPAFive;
                                            }
                                            break;
                                        // ITUPedestrianB follows the same five-group pattern,
                                        // returning HSDPAPBOne through HSDPAPBFive.
                                        case HSPAScenario.ITUPedestrianB:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPAPBOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPAPBTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPAPBThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPAPBFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPAPBFive;
                                            }
                                            break;
                                        // ITUVehicularA follows the same pattern, returning
                                        // HSDPAVAOne through HSDPAVAFive.
                                        case HSPAScenario.ITUVehicularA:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPAVAOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPAVATwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPAVAThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPAVAFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPAVAFive;
                                            }
                                            break;
                                        // DualStream and SingleStream are base-station only and
                                        // use the same five band groups.
                                        case HSPAScenario.DualStream:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPADualStreamOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPADualStreamTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPADualStreamThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPADualStreamFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPADualStreamFive;
                                            }
                                            break;
                                        // SingleStream maps, for example, band 20 to
                                        // HSDPASingleStreamTwo and band 7 to
                                        // HSDPASingleStreamThree.
                                        case HSPAScenario.SingleStream:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                case 0xa:
                                                case 0x19:
                                                    return FadingMIMOModel.HSDPASingleStreamOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                case 0x13:
                                                case 20:
                                                    return FadingMIMOModel.HSDPASingleStreamTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSDPASingleStreamThree;
                                                case 0xb:
                                                case 0x15:
                                                    return FadingMIMOModel.HSDPASingleStreamFour;
                                                case 0xc:
                                                case 0xd:
                                                case 0xe:
                                                    return FadingMIMOModel.HSDPASingleStreamFive;
                                            }
                                            break;
                                        // StaticOrthogonal is the one base-station HSPA scenario
                                        // that ignores the band, and its model carries the HSPA
                                        // prefix rather than HSDPA.
                                        case HSPAScenario.StaticOrthogonal:
                                            return FadingMIMOModel.HSPAStaticOrthogonal;
                                    }
                                    break;
                                // The mobile-station side lists only Case1 to Case4 and the three
                                // ITU scenarios. Its band switches recognise just nine values in
                                // three groups: 1, 2, 3, 4 and 9 give the model ending One; 5, 6
                                // and 8 give Two; 7 gives Three.
                                case FadingMIMOLinkDirection.MobileStation:
                                    switch (hspaScenario)
                                    {
                                        // The other nine listed bands (10, 25, 19, 20, 11, 21, 12,
                                        // 13 and 14) pass the normalisation check unchanged, so
                                        // they are not reset to 1; they match no case here and the
                                        // method returns Default. For example mobile-station Case1
                                        // with band 19 returns Default, while band 16 is reset to
                                        // 1 and returns HSUPACaseOneOne.
                                        case HSPAScenario.Case1:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPACaseOneOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPACaseOneTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPACaseOneThree;
                                            }
                                            // Reached for a mobile-station band from the nine
                                            // values only the base-station tables use.
                                            break;
                                        // Case2 mirrors Case1 with the same three groups,
                                        // returning HSUPACaseTwoOne to HSUPACaseTwoThree.
                                        case HSPAScenario.Case2:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPACaseTwoOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPACaseTwoTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPACaseTwoThree;
                                            }
                                            break;
                                        // Case3 uses the same three groups; band 8 returns
                                        // HSUPACaseThreeTwo.
                                        case HSPAScenario.Case3:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPACaseThreeOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPACaseThreeTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPACaseThreeThree;
                                            }
                                            break;
                                        // Case4 uses the same three groups, and Case4 is the
                                        // highest numbered case on the mobile-station side.
                                        case HSPAScenario.Case4:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPACaseFourOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPACaseFourTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPACaseFourThree;
                                            }
                                            break;
                                        // The ITU scenarios return the HSUPAPA, HSUPAPB and
                                        // HSUPAVA families with the same three band groups.
                                        case HSPAScenario.ITUPedestrianA:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPAPAOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPAPATwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPAPAThree;
                                            }
                                            break;
                                        case HSPAScenario.ITUPedestrianB:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPAPBOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPAPBTwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPAPBThree;
                                            }
                                            break;
                                        // ITUVehicularA closes the mobile-station list. Any
                                        // mobile-station scenario not listed here, such as
                                        // DualStream, SingleStream, StaticOrthogonal, Case5, Case6
                                        // or Case8, reaches the break after this switch and
                                        // returns Default.
                                        case HSPAScenario.ITUVehicularA:
                                            switch (frequencyBand)
                                            {
                                                case 0x1:
                                                case 0x2:
                                                case 0x3:
                                                case 0x4:
                                                case 0x9:
                                                    return FadingMIMOModel.HSUPAVAOne;
                                                case 0x5:
                                                case 0x6:
                                                case 0x8:
                                                    return FadingMIMOModel.HSUPAVATwo;
                                                case 0x7:
                                                    return FadingMIMOModel.HSUPAVAThree;
                                            }
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                    // Ends the HSPA case; every HSPA path that did not return continues to the
                    // final Default return.
                    break;

                // TETRA ignores direction and band and maps six scenarios to six
                // single-letter-suffixed models, for example HTx to TETRAH. Any other scenario
                // value returns Default.
                case FadingMIMOTechnology.TETRA:
                    switch (tetraScenario)
                    {
                        case TETRAScenario.Static:
                            return FadingMIMOModel.TETRAS;
                        case TETRAScenario.RAx:
                            return FadingMIMOModel.TETRAR;
                        case TETRAScenario.TUx:
                            return FadingMIMOModel.TETRAT;
                        case TETRAScenario.BUx:
                            return FadingMIMOModel.TETRAB;
                        case TETRAScenario.HTx:
                            return FadingMIMOModel.TETRAH;
                        case TETRAScenario.EQx:
                            return FadingMIMOModel.TETRAE;
                    }
                    break;

                // Fixed WiMAX keys on scenario, then antenna type, then cell coverage. SUI1 to
                // SUI4 list only the Ninety and SeventyFive coverages, while SUI5 and SUI6 also
                // list Fifty; so SUI3 with Fifty returns Default, while SUI5 with Fifty and Omni
                // returns OFDMSUIFiveOmniFifty.
                case FadingMIMOTechnology.FixedWIMAX:
                    switch (fixedWIMAXScenario)
                    {
                        case FixedWIMAXScenario.SUI1:
                            switch (fixedWIMAXAntennaType)
                            {
                                case FixedWIMAXAntennaType.Omni:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIOneOmniNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIOneOmniSeventyFive;
                                    }
                                    // An antenna type or coverage not listed for a scenario
                                    // reaches one of these breaks and then Default.
                                    break;
                                case FixedWIMAXAntennaType.Thirty:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIOneThirtyDegreeNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIOneThirtyDegreeSeventyFive;
                                    }
                                    break;
                            }
                            break;
                        // SUI2 has the same four-model grid as SUI1.
                        case FixedWIMAXScenario.SUI2:
                            switch (fixedWIMAXAntennaType)
                            {
                                case FixedWIMAXAntennaType.Omni:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUITwoOmniNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUITwoOmniSeventyFive;
                                    }
                                    break;
                                case FixedWIMAXAntennaType.Thirty:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUITwoThirtyDegreeNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUITwoThirtyDegreeSeventyFive;
                                    }
                                    break;
                            }
                            break;
                        // SUI3 also has four models: two antenna types times two coverages.
                        case FixedWIMAXScenario.SUI3:
                            switch (fixedWIMAXAntennaType)
                            {
                                case FixedWIMAXAntennaType.Omni:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIThreeOmniNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIThreeOmniSeventyFive;
                                    }
                                    break;
                                case FixedWIMAXAntennaType.Thirty:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIThreeThirtyDegreeNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIThreeThirtyDegreeSeventyFive;
                                    }
                                    break;
                            }
                            break;
                        // SUI4 completes the four-model scenarios; Fifty is not accepted here.
                        case FixedWIMAXScenario.SUI4:
                            switch (fixedWIMAXAntennaType)
                            {
                                case FixedWIMAXAntennaType.Omni:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIFourOmniNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIFourOmniSeventyFive;
                                    }
                                    break;
                                case FixedWIMAXAntennaType.Thirty:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIFourThirtyDegreeNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIFourThirtyDegreeSeventyFive;
                                    }
                                    break;
                            }
                            break;
                        // SUI5 has six models: two antenna types times three coverages.
                        case FixedWIMAXScenario.SUI5:
                            switch (fixedWIMAXAntennaType)
                            {
                                case FixedWIMAXAntennaType.Omni:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIFiveOmniNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIFiveOmniSeventyFive;
                                        case FixedWIMAXCellCoverage.Fifty:
                                            return FadingMIMOModel.OFDMSUIFiveOmniFifty;
                                    }
                                    break;
                                case FixedWIMAXAntennaType.Thirty:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUIFiveThirtyDegreeNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUIFiveThirtyDegreeSeventyFive;
                                        case FixedWIMAXCellCoverage.Fifty:
                                            return FadingMIMOModel.OFDMSUIFiveThirtyDegreeFifty;
                                    }
                                    break;
                            }
                            break;
                        // SUI6 has the same six-model grid as SUI5.
                        case FixedWIMAXScenario.SUI6:
                            switch (fixedWIMAXAntennaType)
                            {
                                case FixedWIMAXAntennaType.Omni:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUISixOmniNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUISixOmniSeventyFive;
                                        case FixedWIMAXCellCoverage.Fifty:
                                            return FadingMIMOModel.OFDMSUISixOmniFifty;
                                    }
                                    break;
                                case FixedWIMAXAntennaType.Thirty:
                                    switch (fixedWIMAXCellCoverage)
                                    {
                                        case FixedWIMAXCellCoverage.Ninety:
                                            return FadingMIMOModel.OFDMSUISixThirtyDegreeNinety;
                                        case FixedWIMAXCellCoverage.SeventyFive:
                                            return FadingMIMOModel.OFDMSUISixThirtyDegreeSeventyFive;
                                        case FixedWIMAXCellCoverage.Fifty:
                                            return FadingMIMOModel.OFDMSUISixThirtyDegreeFifty;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;

                // WLAN ignores direction and band and maps ModelA to ModelE onto five models; any
                // other scenario value returns Default.
                case FadingMIMOTechnology.WLAN:
                    switch (wirelessLANScenario)
                    {
                        case WirelessLANScenario.ModelA:
                            return FadingMIMOModel.WirelessLANModelA;
                        case WirelessLANScenario.ModelB:
                            return FadingMIMOModel.WirelessLANModelB;
                        case WirelessLANScenario.ModelC:
                            return FadingMIMOModel.WirelessLANModelC;
                        case WirelessLANScenario.ModelD:
                            return FadingMIMOModel.WirelessLANModelD;
                        case WirelessLANScenario.ModelE:
                            return FadingMIMOModel.WirelessLANModelE;
                    }
                    break;

                // The None technology returns Default explicitly, the same model the default
                // section returns for any technology value not listed in this switch.
                case FadingMIMOTechnology.None:
                    return FadingMIMOModel.Default;

                default:
                    return FadingMIMOModel.Default;
            }
            // The single fallback reached by every break in the switches above: any combination of
            // settings the nested switches do not list, whatever the technology, ends here and
            // yields FadingMIMOModel.Default rather than an exception.
            return FadingMIMOModel.Default;
        }

        #endregion
    }
}

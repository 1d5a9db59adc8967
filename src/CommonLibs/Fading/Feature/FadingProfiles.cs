/*
 * Derives a settings object's technology, link direction, scenario and several per-technology
 * options from the one channel model it already holds. The single method reads em.ChannelModel in
 * a run of independent switch statements. Each switch assigns one group of properties, either on
 * em or on one of its per-technology sub-settings objects. Only the first switch has a default
 * branch, so every other switch leaves a property as it was when the model has no section there,
 * and values from an earlier model can survive. No switch reads a value an earlier one wrote, so
 * the order of the switches does not change what is stored.
 */
using System;
using System.Linq;

using Agilent.WelvoTix.Apps.Fading.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public static partial class FadingProfiles
    {
        /// <summary>
        /// Expects em to be non-null and em.ChannelModel to be chosen before the call. The first
        /// switch dereferences em, so a null argument throws NullReferenceException. The
        /// sub-settings objects (LTESettings, HSPASettings, FixedWiMaxSettings and the rest) must
        /// also be non-null for the models that reach them, because properties are assigned through
        /// them directly. Nothing is returned; every result is a side effect on em. Traced example:
        /// LTEMobileStationEPAHD gives technology LTE, direction MobileStation,
        /// LTESettings.Scenario EPA, LTEDopplerFrequency High and MultiprobeState false.
        /// MultiprobeConstellation, ASAoASpread, LTESpeed and all non-LTE sub-settings keep their
        /// prior values.
        /// </summary>
        public static void CreateFader(Agilent.WelvoTix.Apps.Fading.Common.FadingChannelEmulatorSettings em)
        {
            // Update other settings that are derived from the channel model

            // Set MIMO Technology
            switch (em.ChannelModel)
            {
                // The OTA models, with and without the Multiprobe suffix, all share technology LTE
                // here. The later switches tell them apart through scenario, speed, spread and
                // MultiprobeState. C# rejects duplicate case labels in one switch at compile time,
                // so a model can sit in at most one section of this switch and of each later one.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeed:
                case FadingMIMOModel.LTEOTAWinnerII:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeed:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWide:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeed:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAWinnerIIMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe:
                // The base-station and mobile-station condition models, ending in LD, MD or HD,
                // also map to LTE. The link direction switch reads their side from the same model,
                // and the Doppler switch reads their Doppler level.
                case FadingMIMOModel.LTEBaseStationETULD:
                case FadingMIMOModel.LTEBaseStationEPALD:
                case FadingMIMOModel.LTEBaseStationEVALD:
                case FadingMIMOModel.LTEMobileStationETULD:
                case FadingMIMOModel.LTEMobileStationEPALD:
                case FadingMIMOModel.LTEMobileStationEVALD:
                case FadingMIMOModel.LTEBaseStationETUMD:
                case FadingMIMOModel.LTEBaseStationEPAMD:
                case FadingMIMOModel.LTEBaseStationEVAMD:
                case FadingMIMOModel.LTEMobileStationETUMD:
                case FadingMIMOModel.LTEMobileStationEPAMD:
                case FadingMIMOModel.LTEMobileStationEVAMD:
                case FadingMIMOModel.LTEBaseStationETUHD:
                case FadingMIMOModel.LTEBaseStationEPAHD:
                case FadingMIMOModel.LTEBaseStationEVAHD:
                case FadingMIMOModel.LTEMobileStationETUHD:
                case FadingMIMOModel.LTEMobileStationEPAHD:
                case FadingMIMOModel.LTEMobileStationEVAHD:
                // The three high speed train models and the two moving propagation models complete
                // the LTE group. Later, the train models get a scenario but have no section in the
                // link direction, Doppler or multiprobe switches, so those properties keep
                // whatever value they held before the call. The moving propagation models do get a
                // direction: BaseStation.
                case FadingMIMOModel.LTEHighSpeedTrainOpenSpace:
                case FadingMIMOModel.LTEHighSpeedTrainTunnel:
                case FadingMIMOModel.LTEHighSpeedTrainLeakyCable:
                case FadingMIMOModel.LTEMovingPropagationETU:
                case FadingMIMOModel.LTEMovingPropagationAWGN:
                    em.MIMOTechnology = FadingMIMOTechnology.LTE;
                    break;
                // Mobile WiMax has three base-station and three mobile-station variants. The PB,
                // VA or VAHS ending later picks MobileWiMaxSettings.Scenario, and the BaseStation
                // or MobileStation part of the name picks LinkDirection.
                case FadingMIMOModel.MobileWiMaxBaseStationPB:
                case FadingMIMOModel.MobileWiMaxBaseStationVA:
                case FadingMIMOModel.MobileWiMaxBaseStationVAHS:
                case FadingMIMOModel.MobileWiMaxMobileStationPB:
                case FadingMIMOModel.MobileWiMaxMobileStationVA:
                case FadingMIMOModel.MobileWiMaxMobileStationVAHS:
                    em.MIMOTechnology = FadingMIMOTechnology.MobileWiMax;
                    break;
                // All seven DVB models land on one technology. They are told apart later by
                // DVBSettings.Scenario, and the three SFN models also by DVBSettings.EchoType. No
                // DVB model has a section in the link direction switch, so LinkDirection is not
                // written for them.
                case FadingMIMOModel.DVBTP16:
                case FadingMIMOModel.DVBHPortableIndoor:
                case FadingMIMOModel.DVBHPortableOutdoor:
                case FadingMIMOModel.DVBTMobileTU6:
                case FadingMIMOModel.DVBHSFNWeakLongEcho:
                case FadingMIMOModel.DVBHSFNStrongLongEcho:
                case FadingMIMOModel.DVBHSFNStrongShortEcho:
                    em.MIMOTechnology = FadingMIMOTechnology.DVB;
                    break;
                // CDMA2000 lists four base-station cases and seven mobile-station cases. The
                // mobile side splits case two into TwoOne and TwoTwo, and the scenario switch
                // later folds both back into a single Case2.
                case FadingMIMOModel.CDMA2000BaseStationCaseOne:
                case FadingMIMOModel.CDMA2000BaseStationCaseTwo:
                case FadingMIMOModel.CDMA2000BaseStationCaseThree:
                case FadingMIMOModel.CDMA2000BaseStationCaseFour:
                case FadingMIMOModel.CDMA2000MobileStationCaseOne:
                case FadingMIMOModel.CDMA2000MobileStationCaseTwoOne:
                case FadingMIMOModel.CDMA2000MobileStationCaseTwoTwo:
                case FadingMIMOModel.CDMA2000MobileStationCaseThree:
                case FadingMIMOModel.CDMA2000MobileStationCaseFour:
                case FadingMIMOModel.CDMA2000MobileStationCaseFive:
                case FadingMIMOModel.CDMA2000MobileStationCaseSix:
                    em.MIMOTechnology = FadingMIMOTechnology.CDMA2000;
                    break;
                // WCDMA covers base-station cases one to four plus birth-death and moving
                // propagation, mobile-station cases one to six plus the same two, and three high
                // speed train models. The train models have no section in the link direction
                // switch; every other WCDMA model gets a side there.
                case FadingMIMOModel.WCDMABaseStationCaseOne:
                case FadingMIMOModel.WCDMABaseStationCaseTwo:
                case FadingMIMOModel.WCDMABaseStationCaseThree:
                case FadingMIMOModel.WCDMABaseStationCaseFour:
                case FadingMIMOModel.WCDMABaseStationCaseBirthDeath:
                case FadingMIMOModel.WCDMABaseStationCaseMovingPropagation:
                case FadingMIMOModel.WCDMAMobileStationCaseOne:
                case FadingMIMOModel.WCDMAMobileStationCaseTwo:
                case FadingMIMOModel.WCDMAMobileStationCaseThree:
                case FadingMIMOModel.WCDMAMobileStationCaseFour:
                case FadingMIMOModel.WCDMAMobileStationCaseFive:
                case FadingMIMOModel.WCDMAMobileStationCaseSix:
                case FadingMIMOModel.WCDMAMobileStationBirthDeath:
                case FadingMIMOModel.WCDMAMobileStationMovingPropagation:
                case FadingMIMOModel.WCDMAHighSpeedTrainOpenSpace:
                case FadingMIMOModel.WCDMAHighSpeedTrainTunnel:
                case FadingMIMOModel.WCDMAHighSpeedTrainLeakyCable:
                    em.MIMOTechnology = FadingMIMOTechnology.WCDMA;
                    break;
                // The three COST259 models differ only in the scenario chosen later, and none of
                // them is given a link direction.
                case FadingMIMOModel.COST259TUxTwentyT:
                case FadingMIMOModel.COST259RAxTenT:
                case FadingMIMOModel.COST259HTxTwentyT:
                    em.MIMOTechnology = FadingMIMOTechnology.COST259;
                    break;
                // The nine Onex EVDO models pair up as ConfigNOne and ConfigNTwo for N from one to
                // four, plus a lone ConfigFive. The scenario switch keeps only the configuration
                // number, so both members of a pair end with the same EVDOScenario value.
                case FadingMIMOModel.OnexEVDOConfigOneOne:
                case FadingMIMOModel.OnexEVDOConfigOneTwo:
                case FadingMIMOModel.OnexEVDOConfigTwoOne:
                case FadingMIMOModel.OnexEVDOConfigTwoTwo:
                case FadingMIMOModel.OnexEVDOConfigThreeOne:
                case FadingMIMOModel.OnexEVDOConfigThreeTwo:
                case FadingMIMOModel.OnexEVDOConfigFourOne:
                case FadingMIMOModel.OnexEVDOConfigFourTwo:
                case FadingMIMOModel.OnexEVDOConfigFive:
                    em.MIMOTechnology = FadingMIMOTechnology.xEVDO;
                    break;
                // TDSCDMA, and the TETRA and cdmaOne groups after it, each map to their own
                // technology value here. Each model later gets one scenario on that technology's
                // sub-settings object, and none of these three groups is assigned a link
                // direction.
                case FadingMIMOModel.TDSCDMACaseOne:
                case FadingMIMOModel.TDSCDMACaseTwo:
                case FadingMIMOModel.TDSCDMACaseThree:
                    em.MIMOTechnology = FadingMIMOTechnology.TDSCDMA;
                    break;
                // The six TETRA models are named by a single trailing letter. The scenario switch
                // later maps each of them to a distinct TETRAScenario value.
                case FadingMIMOModel.TETRAS:
                case FadingMIMOModel.TETRAR:
                case FadingMIMOModel.TETRAT:
                case FadingMIMOModel.TETRAB:
                case FadingMIMOModel.TETRAH:
                case FadingMIMOModel.TETRAE:
                    em.MIMOTechnology = FadingMIMOTechnology.TETRA;
                    break;
                // cdmaOne has six models. CaseTwoZero and CaseTwoOne both become
                // CDMAoneScenario.Case2 later, so these six models collapse to five scenarios.
                case FadingMIMOModel.cdmaOneCaseOne:
                case FadingMIMOModel.cdmaOneCaseTwoZero:
                case FadingMIMOModel.cdmaOneCaseTwoOne:
                case FadingMIMOModel.cdmaOneCaseThree:
                case FadingMIMOModel.cdmaOneCaseFour:
                case FadingMIMOModel.cdmaOneCaseFive:
                    em.MIMOTechnology = FadingMIMOTechnology.cdmaOne;
                    break;
                // HSPA gathers HSDPA, HSUPA, the HSPA train models and HSPAStaticOrthogonal across
                // several blocks of labels. For matching names such as HSDPACaseOneOne and
                // HSUPACaseOneOne, the only stored difference is the link direction: BaseStation
                // for HSDPA and MobileStation for HSUPA. Both write the same
                // HSPASettings.Scenario. The trailing One, Two or Three is not kept in any
                // property this method writes.
                case FadingMIMOModel.HSDPACaseOneOne:
                case FadingMIMOModel.HSDPACaseOneTwo:
                case FadingMIMOModel.HSDPACaseOneThree:
                case FadingMIMOModel.HSDPACaseTwoOne:
                case FadingMIMOModel.HSDPACaseTwoTwo:
                case FadingMIMOModel.HSDPACaseTwoThree:
                case FadingMIMOModel.HSDPACaseThreeOne:
                case FadingMIMOModel.HSDPACaseThreeTwo:
                case FadingMIMOModel.HSDPACaseThreeThree:
                case FadingMIMOModel.HSDPACaseFourOne:
                case FadingMIMOModel.HSDPACaseFourTwo:
                case FadingMIMOModel.HSDPACaseFourThree:
                case FadingMIMOModel.HSDPACaseFiveOne:
                case FadingMIMOModel.HSDPACaseFiveTwo:
                case FadingMIMOModel.HSDPACaseFiveThree:
                case FadingMIMOModel.HSDPACaseSixOne:
                case FadingMIMOModel.HSDPACaseSixTwo:
                case FadingMIMOModel.HSDPACaseSixThree:
                case FadingMIMOModel.HSDPACaseEightOne:
                case FadingMIMOModel.HSDPACaseEightTwo:
                case FadingMIMOModel.HSDPACaseEightThree:
                case FadingMIMOModel.HSDPAPAOne:
                case FadingMIMOModel.HSDPAPATwo:
                case FadingMIMOModel.HSDPAPAThree:
                case FadingMIMOModel.HSDPAPBOne:
                case FadingMIMOModel.HSDPAPBTwo:
                case FadingMIMOModel.HSDPAPBThree:
                case FadingMIMOModel.HSDPAVAOne:
                case FadingMIMOModel.HSDPAVATwo:
                case FadingMIMOModel.HSDPAVAThree:
                case FadingMIMOModel.HSDPAVAFour:
                case FadingMIMOModel.HSDPAVAFive:
                case FadingMIMOModel.HSDPAVASix:
                // The HSUPA block mirrors the case, PA, PB and VA names of the first HSDPA block.
                // It has no Case5, Case6 or Case8 variants, and only VAOne to VASix.
                case FadingMIMOModel.HSUPACaseOneOne:
                case FadingMIMOModel.HSUPACaseOneTwo:
                case FadingMIMOModel.HSUPACaseOneThree:
                case FadingMIMOModel.HSUPACaseTwoOne:
                case FadingMIMOModel.HSUPACaseTwoTwo:
                case FadingMIMOModel.HSUPACaseTwoThree:
                case FadingMIMOModel.HSUPACaseThreeOne:
                case FadingMIMOModel.HSUPACaseThreeTwo:
                case FadingMIMOModel.HSUPACaseThreeThree:
                case FadingMIMOModel.HSUPACaseFourOne:
                case FadingMIMOModel.HSUPACaseFourTwo:
                case FadingMIMOModel.HSUPACaseFourThree:
                case FadingMIMOModel.HSUPAPAOne:
                case FadingMIMOModel.HSUPAPATwo:
                case FadingMIMOModel.HSUPAPAThree:
                case FadingMIMOModel.HSUPAPBOne:
                case FadingMIMOModel.HSUPAPBTwo:
                case FadingMIMOModel.HSUPAPBThree:
                case FadingMIMOModel.HSUPAVAOne:
                case FadingMIMOModel.HSUPAVATwo:
                case FadingMIMOModel.HSUPAVAThree:
                case FadingMIMOModel.HSUPAVAFour:
                case FadingMIMOModel.HSUPAVAFive:
                case FadingMIMOModel.HSUPAVASix:
                // The HSPA train models belong to this technology too. Unlike the LTE and WCDMA
                // train models, they do have a side in the link direction switch: MobileStation.
                case FadingMIMOModel.HSPAHighSpeedTrainOpenSpace:
                case FadingMIMOModel.HSPAHighSpeedTrainTunnel:
                case FadingMIMOModel.HSPAHighSpeedTrainLeakyCable:
                // A second run of HSDPA models maps to HSPA like the first. These have Four and
                // Five endings and VASeven to VATen. In the scenario switch, each joins the same
                // case, PA, PB or VA group as its One to Three siblings.
                case FadingMIMOModel.HSDPACaseOneFour:
                case FadingMIMOModel.HSDPACaseOneFive:
                case FadingMIMOModel.HSDPACaseTwoFour:
                case FadingMIMOModel.HSDPACaseTwoFive:
                case FadingMIMOModel.HSDPACaseThreeFour:
                case FadingMIMOModel.HSDPACaseThreeFive:
                case FadingMIMOModel.HSDPACaseFourFour:
                case FadingMIMOModel.HSDPACaseFourFive:
                case FadingMIMOModel.HSDPACaseFiveFour:
                case FadingMIMOModel.HSDPACaseFiveFive:
                case FadingMIMOModel.HSDPACaseSixFour:
                case FadingMIMOModel.HSDPACaseSixFive:
                case FadingMIMOModel.HSDPACaseEightFour:
                case FadingMIMOModel.HSDPACaseEightFive:
                case FadingMIMOModel.HSDPAPAFour:
                case FadingMIMOModel.HSDPAPAFive:
                case FadingMIMOModel.HSDPAPBFour:
                case FadingMIMOModel.HSDPAPBFive:
                case FadingMIMOModel.HSDPAVASeven:
                case FadingMIMOModel.HSDPAVAEight:
                case FadingMIMOModel.HSDPAVANine:
                case FadingMIMOModel.HSDPAVATen:
                // The single-stream and dual-stream models also go to HSPA and later get the
                // SingleStream or DualStream scenario. The number in their names is not kept in
                // any property set here.
                case FadingMIMOModel.HSDPASingleStreamOne:
                case FadingMIMOModel.HSDPASingleStreamTwo:
                case FadingMIMOModel.HSDPASingleStreamThree:
                case FadingMIMOModel.HSDPASingleStreamFour:
                case FadingMIMOModel.HSDPASingleStreamFive:
                case FadingMIMOModel.HSDPADualStreamOne:
                case FadingMIMOModel.HSDPADualStreamTwo:
                case FadingMIMOModel.HSDPADualStreamThree:
                case FadingMIMOModel.HSDPADualStreamFour:
                case FadingMIMOModel.HSDPADualStreamFive:
                // HSPAStaticOrthogonal closes the HSPA list and is the only model that later
                // stores HSPAScenario.StaticOrthogonal.
                case FadingMIMOModel.HSPAStaticOrthogonal:
                    em.MIMOTechnology = FadingMIMOTechnology.HSPA;
                    break;

                // The 28 OFDMSUI models combine an SUI number from one to six, an Omni or
                // ThirtyDegree antenna name, and a coverage ending. The endings are Ninety and
                // SeventyFive, plus Fifty for SUI five and six only, giving 4×4 + 2×6 = 28. Later
                // switches split the three parts into FixedWiMaxSettings.Scenario, AntennaType and
                // CellCoverage. None of these models gets a link direction.
                case FadingMIMOModel.OFDMSUIOneOmniNinety:
                case FadingMIMOModel.OFDMSUIOneOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUITwoOmniNinety:
                case FadingMIMOModel.OFDMSUITwoOmniSeventyFive:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeOmniNinety:
                case FadingMIMOModel.OFDMSUIThreeOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFourOmniNinety:
                case FadingMIMOModel.OFDMSUIFourOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveOmniNinety:
                case FadingMIMOModel.OFDMSUIFiveOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveOmniFifty:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeFifty:
                case FadingMIMOModel.OFDMSUISixOmniNinety:
                case FadingMIMOModel.OFDMSUISixOmniSeventyFive:
                case FadingMIMOModel.OFDMSUISixOmniFifty:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeFifty:

                    em.MIMOTechnology = FadingMIMOTechnology.FixedWIMAX;
                    break;
                // Each of the twelve GSMEDGE models gets a scenario of its own later, so unlike
                // the HSPA and EVDO groups, no two of them collapse together.
                case FadingMIMOModel.GSMEDGERAxOne:
                case FadingMIMOModel.GSMEDGERAxTwo:
                case FadingMIMOModel.GSMEDGEHTxTwelveTapOne:
                case FadingMIMOModel.GSMEDGEHTxTwelveTapTwo:
                case FadingMIMOModel.GSMEDGEHTxSixTapOne:
                case FadingMIMOModel.GSMEDGEHTxSixTapTwo:
                case FadingMIMOModel.GSMEDGETUxTwelveTapOne:
                case FadingMIMOModel.GSMEDGETUxTwelveTapTwo:
                case FadingMIMOModel.GSMEDGETUxSixTapOne:
                case FadingMIMOModel.GSMEDGETUxSixTapTwo:
                case FadingMIMOModel.GSMEDGEEQx:
                case FadingMIMOModel.GSMEDGETIx:
                    em.MIMOTechnology = FadingMIMOTechnology.GSMEDGE;
                    break;
                // Wireless LAN models A to E map one to one onto WirelessLANScenario.ModelA to
                // ModelE later. Like GSMEDGE, they receive no link direction.
                case FadingMIMOModel.WirelessLANModelA:
                case FadingMIMOModel.WirelessLANModelB:
                case FadingMIMOModel.WirelessLANModelC:
                case FadingMIMOModel.WirelessLANModelD:
                case FadingMIMOModel.WirelessLANModelE:
                    em.MIMOTechnology = FadingMIMOTechnology.WLAN;
                    break;
                // Default, and any value not named above (including an integer cast to the enum),
                // sets technology None. This is the only switch in the method with a default
                // branch. For such a model, MIMOTechnology is the one property written: link
                // direction, scenarios and every other option keep their earlier values.
                case FadingMIMOModel.Default:
                default:
                    em.MIMOTechnology = FadingMIMOTechnology.None;
                    break;
            }

            // Set Link Direction
            switch (em.ChannelModel)
            {
                // Link direction is assigned in two sections, MobileStation first and BaseStation
                // second, with no default branch. The following models leave em.LinkDirection at
                // its previous value: the LTE and WCDMA train models, and every DVB, COST259,
                // EVDO, TDSCDMA, TETRA, cdmaOne, FixedWIMAX, GSMEDGE, WirelessLAN and Default
                // model.
                case FadingMIMOModel.MobileWiMaxMobileStationPB:
                case FadingMIMOModel.MobileWiMaxMobileStationVA:
                case FadingMIMOModel.MobileWiMaxMobileStationVAHS:
                // Every LTE OTA model, single-probe and Multiprobe alike, is placed on the
                // MobileStation side. No OTA model appears in the BaseStation section.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeed:
                case FadingMIMOModel.LTEOTAWinnerII:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeed:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWide:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeed:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAWinnerIIMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe:
                // The LTE mobile-station condition models follow. Their base-station twins, such
                // as LTEBaseStationETULD for LTEMobileStationETULD, sit in the other section.
                // Otherwise the twins receive identical technology, scenario, Doppler and
                // multiprobe values, so LinkDirection is the only property this method sets
                // differently for such a pair.
                case FadingMIMOModel.LTEMobileStationETULD:
                case FadingMIMOModel.LTEMobileStationEPALD:
                case FadingMIMOModel.LTEMobileStationEVALD:
                case FadingMIMOModel.LTEMobileStationETUMD:
                case FadingMIMOModel.LTEMobileStationEPAMD:
                case FadingMIMOModel.LTEMobileStationEVAMD:
                case FadingMIMOModel.LTEMobileStationETUHD:
                case FadingMIMOModel.LTEMobileStationEPAHD:
                case FadingMIMOModel.LTEMobileStationEVAHD:
                // The CDMA2000 and WCDMA mobile-station cases all take MobileStation. This
                // includes the mobile-only cases five and six, the split CDMA2000 case two, and
                // the WCDMA mobile birth-death and moving propagation variants.
                case FadingMIMOModel.CDMA2000MobileStationCaseOne:
                case FadingMIMOModel.CDMA2000MobileStationCaseTwoOne:
                case FadingMIMOModel.CDMA2000MobileStationCaseTwoTwo:
                case FadingMIMOModel.CDMA2000MobileStationCaseThree:
                case FadingMIMOModel.CDMA2000MobileStationCaseFour:
                case FadingMIMOModel.CDMA2000MobileStationCaseFive:
                case FadingMIMOModel.CDMA2000MobileStationCaseSix:
                case FadingMIMOModel.WCDMAMobileStationCaseOne:
                case FadingMIMOModel.WCDMAMobileStationCaseTwo:
                case FadingMIMOModel.WCDMAMobileStationCaseThree:
                case FadingMIMOModel.WCDMAMobileStationCaseFour:
                case FadingMIMOModel.WCDMAMobileStationCaseFive:
                case FadingMIMOModel.WCDMAMobileStationCaseSix:
                case FadingMIMOModel.WCDMAMobileStationBirthDeath:
                case FadingMIMOModel.WCDMAMobileStationMovingPropagation:
                // All HSUPA models, and the three HSPA train models after them, take
                // MobileStation. This keeps an HSUPA model apart from the HSDPA model with the
                // same case and number, since both later write the same HSPASettings.Scenario.
                case FadingMIMOModel.HSUPACaseOneOne:
                case FadingMIMOModel.HSUPACaseOneTwo:
                case FadingMIMOModel.HSUPACaseOneThree:
                case FadingMIMOModel.HSUPACaseTwoOne:
                case FadingMIMOModel.HSUPACaseTwoTwo:
                case FadingMIMOModel.HSUPACaseTwoThree:
                case FadingMIMOModel.HSUPACaseThreeOne:
                case FadingMIMOModel.HSUPACaseThreeTwo:
                case FadingMIMOModel.HSUPACaseThreeThree:
                case FadingMIMOModel.HSUPACaseFourOne:
                case FadingMIMOModel.HSUPACaseFourTwo:
                case FadingMIMOModel.HSUPACaseFourThree:
                case FadingMIMOModel.HSUPAPAOne:
                case FadingMIMOModel.HSUPAPATwo:
                case FadingMIMOModel.HSUPAPAThree:
                case FadingMIMOModel.HSUPAPBOne:
                case FadingMIMOModel.HSUPAPBTwo:
                case FadingMIMOModel.HSUPAPBThree:
                case FadingMIMOModel.HSUPAVAOne:
                case FadingMIMOModel.HSUPAVATwo:
                case FadingMIMOModel.HSUPAVAThree:
                case FadingMIMOModel.HSUPAVAFour:
                case FadingMIMOModel.HSUPAVAFive:
                case FadingMIMOModel.HSUPAVASix:
                case FadingMIMOModel.HSPAHighSpeedTrainOpenSpace:
                case FadingMIMOModel.HSPAHighSpeedTrainTunnel:
                case FadingMIMOModel.HSPAHighSpeedTrainLeakyCable:
                    em.LinkDirection = FadingMIMOLinkDirection.MobileStation;
                    break;
                // The BaseStation section begins with the Mobile WiMax and LTE base-station
                // models. It then includes the two LTE moving propagation models, which carry no
                // base or mobile part in their names but are still placed on this side.
                case FadingMIMOModel.MobileWiMaxBaseStationPB:
                case FadingMIMOModel.MobileWiMaxBaseStationVA:
                case FadingMIMOModel.MobileWiMaxBaseStationVAHS:
                case FadingMIMOModel.LTEBaseStationETULD:
                case FadingMIMOModel.LTEBaseStationEPALD:
                case FadingMIMOModel.LTEBaseStationEVALD:
                case FadingMIMOModel.LTEBaseStationETUMD:
                case FadingMIMOModel.LTEBaseStationEPAMD:
                case FadingMIMOModel.LTEBaseStationEVAMD:
                case FadingMIMOModel.LTEBaseStationETUHD:
                case FadingMIMOModel.LTEBaseStationEPAHD:
                case FadingMIMOModel.LTEBaseStationEVAHD:
                case FadingMIMOModel.LTEMovingPropagationETU:
                case FadingMIMOModel.LTEMovingPropagationAWGN:
                // The CDMA2000 and WCDMA base-station cases take BaseStation, including the WCDMA
                // birth-death and moving propagation base-station variants.
                case FadingMIMOModel.CDMA2000BaseStationCaseOne:
                case FadingMIMOModel.CDMA2000BaseStationCaseTwo:
                case FadingMIMOModel.CDMA2000BaseStationCaseThree:
                case FadingMIMOModel.CDMA2000BaseStationCaseFour:
                case FadingMIMOModel.WCDMABaseStationCaseOne:
                case FadingMIMOModel.WCDMABaseStationCaseTwo:
                case FadingMIMOModel.WCDMABaseStationCaseThree:
                case FadingMIMOModel.WCDMABaseStationCaseFour:
                case FadingMIMOModel.WCDMABaseStationCaseBirthDeath:
                case FadingMIMOModel.WCDMABaseStationCaseMovingPropagation:
                // Every HSDPA model and HSPAStaticOrthogonal take BaseStation. Within the HSPA
                // technology, the side is therefore decided purely by which of the two sections a
                // model sits in.
                case FadingMIMOModel.HSDPACaseOneOne:
                case FadingMIMOModel.HSDPACaseOneTwo:
                case FadingMIMOModel.HSDPACaseOneThree:
                case FadingMIMOModel.HSDPACaseTwoOne:
                case FadingMIMOModel.HSDPACaseTwoTwo:
                case FadingMIMOModel.HSDPACaseTwoThree:
                case FadingMIMOModel.HSDPACaseThreeOne:
                case FadingMIMOModel.HSDPACaseThreeTwo:
                case FadingMIMOModel.HSDPACaseThreeThree:
                case FadingMIMOModel.HSDPACaseFourOne:
                case FadingMIMOModel.HSDPACaseFourTwo:
                case FadingMIMOModel.HSDPACaseFourThree:
                case FadingMIMOModel.HSDPACaseFiveOne:
                case FadingMIMOModel.HSDPACaseFiveTwo:
                case FadingMIMOModel.HSDPACaseFiveThree:
                case FadingMIMOModel.HSDPACaseSixOne:
                case FadingMIMOModel.HSDPACaseSixTwo:
                case FadingMIMOModel.HSDPACaseSixThree:
                case FadingMIMOModel.HSDPACaseEightOne:
                case FadingMIMOModel.HSDPACaseEightTwo:
                case FadingMIMOModel.HSDPACaseEightThree:
                case FadingMIMOModel.HSDPAPAOne:
                case FadingMIMOModel.HSDPAPATwo:
                case FadingMIMOModel.HSDPAPAThree:
                case FadingMIMOModel.HSDPAPBOne:
                case FadingMIMOModel.HSDPAPBTwo:
                case FadingMIMOModel.HSDPAPBThree:
                case FadingMIMOModel.HSDPAVAOne:
                case FadingMIMOModel.HSDPAVATwo:
                case FadingMIMOModel.HSDPAVAThree:
                case FadingMIMOModel.HSDPAVAFour:
                case FadingMIMOModel.HSDPAVAFive:
                case FadingMIMOModel.HSDPAVASix:
                case FadingMIMOModel.HSDPACaseOneFour:
                case FadingMIMOModel.HSDPACaseOneFive:
                case FadingMIMOModel.HSDPACaseTwoFour:
                case FadingMIMOModel.HSDPACaseTwoFive:
                case FadingMIMOModel.HSDPACaseThreeFour:
                case FadingMIMOModel.HSDPACaseThreeFive:
                case FadingMIMOModel.HSDPACaseFourFour:
                case FadingMIMOModel.HSDPACaseFourFive:
                case FadingMIMOModel.HSDPACaseFiveFour:
                case FadingMIMOModel.HSDPACaseFiveFive:
                case FadingMIMOModel.HSDPACaseSixFour:
                case FadingMIMOModel.HSDPACaseSixFive:
                case FadingMIMOModel.HSDPACaseEightFour:
                case FadingMIMOModel.HSDPACaseEightFive:
                case FadingMIMOModel.HSDPAPAFour:
                case FadingMIMOModel.HSDPAPAFive:
                case FadingMIMOModel.HSDPAPBFour:
                case FadingMIMOModel.HSDPAPBFive:
                case FadingMIMOModel.HSDPAVASeven:
                case FadingMIMOModel.HSDPAVAEight:
                case FadingMIMOModel.HSDPAVANine:
                case FadingMIMOModel.HSDPAVATen:
                case FadingMIMOModel.HSDPASingleStreamOne:
                case FadingMIMOModel.HSDPASingleStreamTwo:
                case FadingMIMOModel.HSDPASingleStreamThree:
                case FadingMIMOModel.HSDPASingleStreamFour:
                case FadingMIMOModel.HSDPASingleStreamFive:
                case FadingMIMOModel.HSDPADualStreamOne:
                case FadingMIMOModel.HSDPADualStreamTwo:
                case FadingMIMOModel.HSDPADualStreamThree:
                case FadingMIMOModel.HSDPADualStreamFour:
                case FadingMIMOModel.HSDPADualStreamFive:
                case FadingMIMOModel.HSPAStaticOrthogonal:
                    em.LinkDirection = FadingMIMOLinkDirection.BaseStation;
                    break;
            }

            // Set Scenario
            switch (em.ChannelModel)
            {
                // Scenario values go to a different sub-settings object for each technology. Only
                // the object matching the model is written; the scenario fields of the other
                // technologies keep earlier values. For example, switching from an LTE model to a
                // WCDMA model leaves LTESettings.Scenario as it was. Every model that the first
                // switch maps to a technology other than None has a section here, and Default has
                // none.
                case FadingMIMOModel.LTEBaseStationEPALD:
                case FadingMIMOModel.LTEMobileStationEPALD:
                case FadingMIMOModel.LTEBaseStationEPAMD:
                case FadingMIMOModel.LTEMobileStationEPAMD:
                case FadingMIMOModel.LTEBaseStationEPAHD:
                case FadingMIMOModel.LTEMobileStationEPAHD:
                    em.LTESettings.Scenario = LTEScenarios.EPA;
                    break;
                // The LD, MD and HD variants of one letter group, on both sides, share one
                // scenario. For example, LTEBaseStationETUHD and LTEMobileStationETULD both store
                // LTEScenarios.ETU. The side and Doppler level are kept in other properties.
                case FadingMIMOModel.LTEBaseStationETULD:
                case FadingMIMOModel.LTEMobileStationETULD:
                case FadingMIMOModel.LTEBaseStationETUMD:
                case FadingMIMOModel.LTEMobileStationETUMD:
                case FadingMIMOModel.LTEBaseStationETUHD:
                case FadingMIMOModel.LTEMobileStationETUHD:
                    em.LTESettings.Scenario = LTEScenarios.ETU;
                    break;
                case FadingMIMOModel.LTEBaseStationEVALD:
                case FadingMIMOModel.LTEMobileStationEVALD:
                case FadingMIMOModel.LTEBaseStationEVAMD:
                case FadingMIMOModel.LTEMobileStationEVAMD:
                case FadingMIMOModel.LTEBaseStationEVAHD:
                case FadingMIMOModel.LTEMobileStationEVAHD:
                    em.LTESettings.Scenario = LTEScenarios.EVA;
                    break;
                // The two moving propagation models get distinct scenarios, MPETU and MPAWGN, even
                // though they share technology and direction.
                case FadingMIMOModel.LTEMovingPropagationETU:
                    em.LTESettings.Scenario = LTEScenarios.MPETU;
                    break;
                case FadingMIMOModel.LTEMovingPropagationAWGN:
                    em.LTESettings.Scenario = LTEScenarios.MPAWGN;
                    break;
                // Each LTE train model gets its own scenario. The train models have no section in
                // the direction, Doppler or multiprobe switches, so technology and this scenario
                // are the only values the method sets for them.
                case FadingMIMOModel.LTEHighSpeedTrainOpenSpace:
                    em.LTESettings.Scenario = LTEScenarios.HSTO;
                    break;
                case FadingMIMOModel.LTEHighSpeedTrainTunnel:
                    em.LTESettings.Scenario = LTEScenarios.HSTT;
                    break;
                case FadingMIMOModel.LTEHighSpeedTrainLeakyCable:
                    em.LTESettings.Scenario = LTEScenarios.HSTLC;
                    break;
                // From here to WinnerII, the scenario ignores the speed and Multiprobe parts of an
                // OTA name. Each scenario groups the low- and middle-speed models with their
                // Multiprobe twins, so LTEOTA2DUniformLowSpeed and
                // LTEOTA2DUniformMiddleSpeedMultiprobe both store TwoDUniform. Speed is set in the
                // Doppler switch, and probe state in the multiprobe switch.
                case FadingMIMOModel.LTEOTA2DUniformLowSpeed:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeed:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.TwoDUniform;
                    break;
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.ModifiedSCMEMicro;
                    break;
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.SCMEMacro;
                    break;
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.SCMEMicro;
                    break;
                // The four single-cluster EPA models, low and middle speed, single-probe and
                // Multiprobe, form their own scenario. They get a speed later but never a spread.
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeedMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.SingleClusterEPA;
                    break;
                // The middle-speed single-cluster names lack SCME, yet they are grouped here with
                // the low-speed SCME names, so all eight store SingleClusterSCME. The Narrow or
                // Wide part is recovered later as ASAoASpread.
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWideMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.SingleClusterSCME;
                    break;
                // Both WinnerII models store LTEScenarios.ModifiedWINNER. Because the enum value's
                // name differs from the model name, a search for one will not find the other.
                case FadingMIMOModel.LTEOTAWinnerII:
                case FadingMIMOModel.LTEOTAWinnerIIMultiprobe:
                    em.LTESettings.Scenario = LTEScenarios.ModifiedWINNER;
                    break;
                // Mobile WiMax base and mobile variants share a scenario by their VA, PB or VAHS
                // ending. The side comes from the direction switch.
                case FadingMIMOModel.MobileWiMaxBaseStationVA:
                case FadingMIMOModel.MobileWiMaxMobileStationVA:
                    em.MobileWiMaxSettings.Scenario = MobileWiMaxScenarios.ITUVehicularA;
                    break;
                case FadingMIMOModel.MobileWiMaxBaseStationPB:
                case FadingMIMOModel.MobileWiMaxMobileStationPB:
                    em.MobileWiMaxSettings.Scenario = MobileWiMaxScenarios.ITUPedestrianB;
                    break;
                case FadingMIMOModel.MobileWiMaxBaseStationVAHS:
                case FadingMIMOModel.MobileWiMaxMobileStationVAHS:
                    em.MobileWiMaxSettings.Scenario = MobileWiMaxScenarios.ITUVehicularAHighSpeed;
                    break;
                // DVBHPortableIndoor, DVBHPortableOutdoor, DVBTMobileTU6 and DVBTP16 each get
                // their own scenario. The three SFN models share DVBHMobileSFN and are told apart
                // only by the echo type switch near the end.
                case FadingMIMOModel.DVBHPortableIndoor:
                    em.DVBSettings.Scenario = DVBScenario.DVBHPI;
                    break;
                case FadingMIMOModel.DVBHPortableOutdoor:
                    em.DVBSettings.Scenario = DVBScenario.DVBHPO;
                    break;
                case FadingMIMOModel.DVBHSFNWeakLongEcho:
                case FadingMIMOModel.DVBHSFNStrongLongEcho:
                case FadingMIMOModel.DVBHSFNStrongShortEcho:
                    em.DVBSettings.Scenario = DVBScenario.DVBHMobileSFN;
                    break;
                case FadingMIMOModel.DVBTMobileTU6:
                    em.DVBSettings.Scenario = DVBScenario.DVBTMobileTU6;
                    break;
                case FadingMIMOModel.DVBTP16:
                    em.DVBSettings.Scenario = DVBScenario.DVBTP16;
                    break;
                // CDMA2000 scenarios keep the case number and drop the side, so base and mobile
                // case one both store Case1. CDMA2000MobileStationCaseTwoOne and CaseTwoTwo store
                // Case2 together with the base-station case two. Cases five and six exist only for
                // the mobile station.
                case FadingMIMOModel.CDMA2000BaseStationCaseOne:
                case FadingMIMOModel.CDMA2000MobileStationCaseOne:
                    em.CDMA2000Settings.Scenario = CDMA2000Scenario.Case1;
                    break;
                case FadingMIMOModel.CDMA2000BaseStationCaseTwo:
                case FadingMIMOModel.CDMA2000MobileStationCaseTwoOne:
                case FadingMIMOModel.CDMA2000MobileStationCaseTwoTwo:
                    em.CDMA2000Settings.Scenario = CDMA2000Scenario.Case2;
                    break;
                case FadingMIMOModel.CDMA2000BaseStationCaseThree:
                case FadingMIMOModel.CDMA2000MobileStationCaseThree:
                    em.CDMA2000Settings.Scenario = CDMA2000Scenario.Case3;
                    break;
                case FadingMIMOModel.CDMA2000BaseStationCaseFour:
                case FadingMIMOModel.CDMA2000MobileStationCaseFour:
                    em.CDMA2000Settings.Scenario = CDMA2000Scenario.Case4;
                    break;
                case FadingMIMOModel.CDMA2000MobileStationCaseFive:
                    em.CDMA2000Settings.Scenario = CDMA2000Scenario.Case5;
                    break;
                case FadingMIMOModel.CDMA2000MobileStationCaseSix:
                    em.CDMA2000Settings.Scenario = CDMA2000Scenario.Case6;
                    break;
                // WCDMA follows the same pattern. Base and mobile variants of birth-death, moving
                // propagation and cases one to four share a scenario, and cases five and six are
                // mobile-only.
                case FadingMIMOModel.WCDMABaseStationCaseBirthDeath:
                case FadingMIMOModel.WCDMAMobileStationBirthDeath:
                    em.WCDMASettings.Scenario = WCDMAScenario.BirthDeath;
                    break;
                case FadingMIMOModel.WCDMABaseStationCaseMovingPropagation:
                case FadingMIMOModel.WCDMAMobileStationMovingPropagation:
                    em.WCDMASettings.Scenario = WCDMAScenario.MovingPropagation;
                    break;
                case FadingMIMOModel.WCDMABaseStationCaseOne:
                case FadingMIMOModel.WCDMAMobileStationCaseOne:
                    em.WCDMASettings.Scenario = WCDMAScenario.Case1;
                    break;
                case FadingMIMOModel.WCDMABaseStationCaseTwo:
                case FadingMIMOModel.WCDMAMobileStationCaseTwo:
                    em.WCDMASettings.Scenario = WCDMAScenario.Case2;
                    break;
                case FadingMIMOModel.WCDMABaseStationCaseThree:
                case FadingMIMOModel.WCDMAMobileStationCaseThree:
                    em.WCDMASettings.Scenario = WCDMAScenario.Case3;
                    break;
                case FadingMIMOModel.WCDMABaseStationCaseFour:
                case FadingMIMOModel.WCDMAMobileStationCaseFour:
                    em.WCDMASettings.Scenario = WCDMAScenario.Case4;
                    break;
                case FadingMIMOModel.WCDMAMobileStationCaseFive:
                    em.WCDMASettings.Scenario = WCDMAScenario.Case5;
                    break;
                case FadingMIMOModel.WCDMAMobileStationCaseSix:
                    em.WCDMASettings.Scenario = WCDMAScenario.Case6;
                    break;
                // The three WCDMA train models map one to one onto HSTLC, HSTO and HSTT. They get
                // a scenario here even though they have no link direction.
                case FadingMIMOModel.WCDMAHighSpeedTrainLeakyCable:
                    em.WCDMASettings.Scenario = WCDMAScenario.HSTLC;
                    break;
                case FadingMIMOModel.WCDMAHighSpeedTrainOpenSpace:
                    em.WCDMASettings.Scenario = WCDMAScenario.HSTO;
                    break;
                case FadingMIMOModel.WCDMAHighSpeedTrainTunnel:
                    em.WCDMASettings.Scenario = WCDMAScenario.HSTT;
                    break;
                // The COST259 labels are listed in a different order from the technology switch.
                // Label order within a switch has no effect on which section runs.
                case FadingMIMOModel.COST259HTxTwentyT:
                    em.COST259Settings.Scenario = COST259Scenario.HTx20Tap;
                    break;
                case FadingMIMOModel.COST259RAxTenT:
                    em.COST259Settings.Scenario = COST259Scenario.RAx10Tap;
                    break;
                case FadingMIMOModel.COST259TUxTwentyT:
                    em.COST259Settings.Scenario = COST259Scenario.TUx20Tap;
                    break;
                // EVDO scenarios keep only the configuration number: ConfigFourOne and
                // ConfigFourTwo both store Config4, and ConfigFive stores Config5. The trailing
                // One or Two is not kept in any property this method writes.
                case FadingMIMOModel.OnexEVDOConfigFive:
                    em.EVDOSettings.Scenario = EVDOScenario.Config5;
                    break;
                case FadingMIMOModel.OnexEVDOConfigFourOne:
                case FadingMIMOModel.OnexEVDOConfigFourTwo:
                    em.EVDOSettings.Scenario = EVDOScenario.Config4;
                    break;
                case FadingMIMOModel.OnexEVDOConfigOneOne:
                case FadingMIMOModel.OnexEVDOConfigOneTwo:
                    em.EVDOSettings.Scenario = EVDOScenario.Config1;
                    break;
                case FadingMIMOModel.OnexEVDOConfigThreeOne:
                case FadingMIMOModel.OnexEVDOConfigThreeTwo:
                    em.EVDOSettings.Scenario = EVDOScenario.Config3;
                    break;
                case FadingMIMOModel.OnexEVDOConfigTwoOne:
                case FadingMIMOModel.OnexEVDOConfigTwoTwo:
                    em.EVDOSettings.Scenario = EVDOScenario.Config2;
                    break;
                // The TDSCDMA cases map one to one onto Case1 to Case3, listed out of numeric
                // order.
                case FadingMIMOModel.TDSCDMACaseOne:
                    em.TDSCDMASettings.Scenario = TDSCDMAScenario.Case1;
                    break;
                case FadingMIMOModel.TDSCDMACaseThree:
                    em.TDSCDMASettings.Scenario = TDSCDMAScenario.Case3;
                    break;
                case FadingMIMOModel.TDSCDMACaseTwo:
                    em.TDSCDMASettings.Scenario = TDSCDMAScenario.Case2;
                    break;
                // Each TETRA model maps to a distinct TETRAScenario, so the six models give six
                // values; TETRAS is the one that stores Static.
                case FadingMIMOModel.TETRAB:
                    em.TETRASettings.Scenario = TETRAScenario.BUx;
                    break;
                case FadingMIMOModel.TETRAE:
                    em.TETRASettings.Scenario = TETRAScenario.EQx;
                    break;
                case FadingMIMOModel.TETRAH:
                    em.TETRASettings.Scenario = TETRAScenario.HTx;
                    break;
                case FadingMIMOModel.TETRAR:
                    em.TETRASettings.Scenario = TETRAScenario.RAx;
                    break;
                case FadingMIMOModel.TETRAS:
                    em.TETRASettings.Scenario = TETRAScenario.Static;
                    break;
                case FadingMIMOModel.TETRAT:
                    em.TETRASettings.Scenario = TETRAScenario.TUx;
                    break;
                // Four cdmaOne models map one to one onto their case numbers. CaseTwoZero and
                // CaseTwoOne below are the only pair in this group that share a scenario.
                case FadingMIMOModel.cdmaOneCaseFive:
                    em.CDMAoneSettings.Scenario = CDMAoneScenario.Case5;
                    break;
                case FadingMIMOModel.cdmaOneCaseFour:
                    em.CDMAoneSettings.Scenario = CDMAoneScenario.Case4;
                    break;
                case FadingMIMOModel.cdmaOneCaseOne:
                    em.CDMAoneSettings.Scenario = CDMAoneScenario.Case1;
                    break;
                case FadingMIMOModel.cdmaOneCaseThree:
                    em.CDMAoneSettings.Scenario = CDMAoneScenario.Case3;
                    break;
                case FadingMIMOModel.cdmaOneCaseTwoZero:
                case FadingMIMOModel.cdmaOneCaseTwoOne:
                    em.CDMAoneSettings.Scenario = CDMAoneScenario.Case2;
                    break;
                // HSPA scenarios ignore the HSDPA or HSUPA prefix and the trailing One to Five.
                // For example, HSDPACaseFourOne, HSUPACaseFourThree and HSDPACaseFourFive all
                // store Case4. Each of the Case1 to Case4, PA and PB groups holds eight models:
                // three HSDPA, three HSUPA and two later HSDPA.
                case FadingMIMOModel.HSDPACaseFourOne:
                case FadingMIMOModel.HSDPACaseFourTwo:
                case FadingMIMOModel.HSDPACaseFourThree:
                case FadingMIMOModel.HSUPACaseFourOne:
                case FadingMIMOModel.HSUPACaseFourTwo:
                case FadingMIMOModel.HSUPACaseFourThree:
                case FadingMIMOModel.HSDPACaseFourFour:
                case FadingMIMOModel.HSDPACaseFourFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case4;
                    break;
                case FadingMIMOModel.HSDPACaseOneOne:
                case FadingMIMOModel.HSDPACaseOneTwo:
                case FadingMIMOModel.HSDPACaseOneThree:
                case FadingMIMOModel.HSUPACaseOneOne:
                case FadingMIMOModel.HSUPACaseOneTwo:
                case FadingMIMOModel.HSUPACaseOneThree:
                case FadingMIMOModel.HSDPACaseOneFour:
                case FadingMIMOModel.HSDPACaseOneFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case1;
                    break;
                case FadingMIMOModel.HSDPACaseThreeOne:
                case FadingMIMOModel.HSDPACaseThreeTwo:
                case FadingMIMOModel.HSDPACaseThreeThree:
                case FadingMIMOModel.HSUPACaseThreeOne:
                case FadingMIMOModel.HSUPACaseThreeTwo:
                case FadingMIMOModel.HSUPACaseThreeThree:
                case FadingMIMOModel.HSDPACaseThreeFour:
                case FadingMIMOModel.HSDPACaseThreeFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case3;
                    break;
                case FadingMIMOModel.HSDPACaseTwoOne:
                case FadingMIMOModel.HSDPACaseTwoTwo:
                case FadingMIMOModel.HSDPACaseTwoThree:
                case FadingMIMOModel.HSUPACaseTwoOne:
                case FadingMIMOModel.HSUPACaseTwoTwo:
                case FadingMIMOModel.HSUPACaseTwoThree:
                case FadingMIMOModel.HSDPACaseTwoFour:
                case FadingMIMOModel.HSDPACaseTwoFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case2;
                    break;
                // PA and PB map to ITUPedestrianA and ITUPedestrianB. The VA group below gathers
                // sixteen models, HSDPAVAOne to VATen and HSUPAVAOne to VASix, into ITUVehicularA.
                case FadingMIMOModel.HSDPAPAOne:
                case FadingMIMOModel.HSDPAPATwo:
                case FadingMIMOModel.HSDPAPAThree:
                case FadingMIMOModel.HSUPAPAOne:
                case FadingMIMOModel.HSUPAPATwo:
                case FadingMIMOModel.HSUPAPAThree:
                case FadingMIMOModel.HSDPAPAFour:
                case FadingMIMOModel.HSDPAPAFive:
                    em.HSPASettings.Scenario = HSPAScenario.ITUPedestrianA;
                    break;
                case FadingMIMOModel.HSDPAPBOne:
                case FadingMIMOModel.HSDPAPBTwo:
                case FadingMIMOModel.HSDPAPBThree:
                case FadingMIMOModel.HSUPAPBOne:
                case FadingMIMOModel.HSUPAPBTwo:
                case FadingMIMOModel.HSUPAPBThree:
                case FadingMIMOModel.HSDPAPBFour:
                case FadingMIMOModel.HSDPAPBFive:
                    em.HSPASettings.Scenario = HSPAScenario.ITUPedestrianB;
                    break;
                case FadingMIMOModel.HSDPAVAOne:
                case FadingMIMOModel.HSDPAVATwo:
                case FadingMIMOModel.HSDPAVAThree:
                case FadingMIMOModel.HSDPAVAFour:
                case FadingMIMOModel.HSDPAVAFive:
                case FadingMIMOModel.HSDPAVASix:
                case FadingMIMOModel.HSUPAVAOne:
                case FadingMIMOModel.HSUPAVATwo:
                case FadingMIMOModel.HSUPAVAThree:
                case FadingMIMOModel.HSUPAVAFour:
                case FadingMIMOModel.HSUPAVAFive:
                case FadingMIMOModel.HSUPAVASix:
                case FadingMIMOModel.HSDPAVASeven:
                case FadingMIMOModel.HSDPAVAEight:
                case FadingMIMOModel.HSDPAVANine:
                case FadingMIMOModel.HSDPAVATen:
                    em.HSPASettings.Scenario = HSPAScenario.ITUVehicularA;
                    break;
                // Cases five, six and eight exist only as HSDPA models, One to Five each. Each of
                // these scenarios is reached by five models, all on the BaseStation side.
                case FadingMIMOModel.HSDPACaseEightOne:
                case FadingMIMOModel.HSDPACaseEightTwo:
                case FadingMIMOModel.HSDPACaseEightThree:
                case FadingMIMOModel.HSDPACaseEightFour:
                case FadingMIMOModel.HSDPACaseEightFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case8;
                    break;
                case FadingMIMOModel.HSDPACaseFiveOne:
                case FadingMIMOModel.HSDPACaseFiveTwo:
                case FadingMIMOModel.HSDPACaseFiveThree:
                case FadingMIMOModel.HSDPACaseFiveFour:
                case FadingMIMOModel.HSDPACaseFiveFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case5;
                    break;
                case FadingMIMOModel.HSDPACaseSixOne:
                case FadingMIMOModel.HSDPACaseSixTwo:
                case FadingMIMOModel.HSDPACaseSixThree:
                case FadingMIMOModel.HSDPACaseSixFour:
                case FadingMIMOModel.HSDPACaseSixFive:
                    em.HSPASettings.Scenario = HSPAScenario.Case6;
                    break;
                // The HSPA train models map one to one onto HSTLC, HSTO and HSTT. These reuse the
                // value names of the WCDMA and LTE train scenarios, but are written into
                // HSPASettings.
                case FadingMIMOModel.HSPAHighSpeedTrainLeakyCable:
                    em.HSPASettings.Scenario = HSPAScenario.HSTLC;
                    break;
                case FadingMIMOModel.HSPAHighSpeedTrainOpenSpace:
                    em.HSPASettings.Scenario = HSPAScenario.HSTO;
                    break;
                case FadingMIMOModel.HSPAHighSpeedTrainTunnel:
                    em.HSPASettings.Scenario = HSPAScenario.HSTT;
                    break;
                // The dual-stream and single-stream models each collapse to one scenario
                // regardless of their number.
                case FadingMIMOModel.HSDPADualStreamOne:
                case FadingMIMOModel.HSDPADualStreamTwo:
                case FadingMIMOModel.HSDPADualStreamThree:
                case FadingMIMOModel.HSDPADualStreamFour:
                case FadingMIMOModel.HSDPADualStreamFive:
                    em.HSPASettings.Scenario = HSPAScenario.DualStream;
                    break;
                case FadingMIMOModel.HSDPASingleStreamOne:
                case FadingMIMOModel.HSDPASingleStreamTwo:
                case FadingMIMOModel.HSDPASingleStreamThree:
                case FadingMIMOModel.HSDPASingleStreamFour:
                case FadingMIMOModel.HSDPASingleStreamFive:
                    em.HSPASettings.Scenario = HSPAScenario.SingleStream;
                    break;
                case FadingMIMOModel.HSPAStaticOrthogonal:
                    em.HSPASettings.Scenario = HSPAScenario.StaticOrthogonal;
                    break;
                // The FixedWIMAX scenario keeps only the SUI number. All six SUI five models, omni
                // and thirty-degree at each coverage, store SUI5. Antenna and coverage are set by
                // the last two switches.
                case FadingMIMOModel.OFDMSUIFiveOmniNinety:
                case FadingMIMOModel.OFDMSUIFiveOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveOmniFifty:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeFifty:
                    em.FixedWiMaxSettings.Scenario = FixedWIMAXScenario.SUI5;
                    break;

                // SUI four, one, six, three and two follow, out of numeric order. SUI four, one,
                // three and two have four models each, and SUI six has six because it also has the
                // Fifty variants.
                case FadingMIMOModel.OFDMSUIFourOmniNinety:
                case FadingMIMOModel.OFDMSUIFourOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeSeventyFive:
                    em.FixedWiMaxSettings.Scenario = FixedWIMAXScenario.SUI4;
                    break;

                case FadingMIMOModel.OFDMSUIOneOmniNinety:
                case FadingMIMOModel.OFDMSUIOneOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeSeventyFive:
                    em.FixedWiMaxSettings.Scenario = FixedWIMAXScenario.SUI1;
                    break;

                case FadingMIMOModel.OFDMSUISixOmniNinety:
                case FadingMIMOModel.OFDMSUISixOmniSeventyFive:
                case FadingMIMOModel.OFDMSUISixOmniFifty:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeFifty:
                    em.FixedWiMaxSettings.Scenario = FixedWIMAXScenario.SUI6;
                    break;

                case FadingMIMOModel.OFDMSUIThreeOmniNinety:
                case FadingMIMOModel.OFDMSUIThreeOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeSeventyFive:
                    em.FixedWiMaxSettings.Scenario = FixedWIMAXScenario.SUI3;
                    break;

                case FadingMIMOModel.OFDMSUITwoOmniNinety:
                case FadingMIMOModel.OFDMSUITwoOmniSeventyFive:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeSeventyFive:
                    em.FixedWiMaxSettings.Scenario = FixedWIMAXScenario.SUI2;
                    break;

                // Each GSMEDGE model stores its own GSMEDGEScenario, and the enum value keeps the
                // tap count and trailing number together. For example, GSMEDGEHTxTwelveTapTwo
                // stores HTx12Tap2.
                case FadingMIMOModel.GSMEDGEEQx:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.EQx;
                    break;
                case FadingMIMOModel.GSMEDGEHTxSixTapOne:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.HTx6Tap1;
                    break;
                case FadingMIMOModel.GSMEDGEHTxSixTapTwo:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.HTx6Tap2;
                    break;
                case FadingMIMOModel.GSMEDGEHTxTwelveTapOne:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.HTx12Tap1;
                    break;
                case FadingMIMOModel.GSMEDGEHTxTwelveTapTwo:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.HTx12Tap2;
                    break;
                case FadingMIMOModel.GSMEDGERAxOne:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.RAx1;
                    break;
                case FadingMIMOModel.GSMEDGERAxTwo:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.RAx2;
                    break;
                case FadingMIMOModel.GSMEDGETIx:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.TIx;
                    break;
                case FadingMIMOModel.GSMEDGETUxSixTapOne:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.TUx6Tap1;
                    break;
                case FadingMIMOModel.GSMEDGETUxSixTapTwo:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.TUx6Tap2;
                    break;
                case FadingMIMOModel.GSMEDGETUxTwelveTapOne:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.TUx12Tap1;
                    break;
                case FadingMIMOModel.GSMEDGETUxTwelveTapTwo:
                    em.GSMEDGESettings.Scenario = GSMEDGEScenario.TUx12Tap2;
                    break;
                // The five wireless LAN models map one to one onto ModelA to ModelE. This is the
                // last section; with no default branch, the Default model writes no scenario at
                // all.
                case FadingMIMOModel.WirelessLANModelA:
                    em.WirelessLANSettings.Scenario = WirelessLANScenario.ModelA;
                    break;
                case FadingMIMOModel.WirelessLANModelB:
                    em.WirelessLANSettings.Scenario = WirelessLANScenario.ModelB;
                    break;
                case FadingMIMOModel.WirelessLANModelC:
                    em.WirelessLANSettings.Scenario = WirelessLANScenario.ModelC;
                    break;
                case FadingMIMOModel.WirelessLANModelD:
                    em.WirelessLANSettings.Scenario = WirelessLANScenario.ModelD;
                    break;
                case FadingMIMOModel.WirelessLANModelE:
                    em.WirelessLANSettings.Scenario = WirelessLANScenario.ModelE;
                    break;
            }

            // Set LTE Doppler
            switch (em.ChannelModel)
            {
                // Despite its heading, this switch sets two different properties. The base and
                // mobile condition models get LTEDopplerFrequency from their HD, LD or MD ending.
                // The OTA models get LTESpeed, and the single-cluster SCME models also get
                // ASAoASpread. No model gets both. The train, moving propagation and WinnerII
                // models get neither and keep their earlier values.
                case FadingMIMOModel.LTEBaseStationETUHD:
                case FadingMIMOModel.LTEBaseStationEPAHD:
                case FadingMIMOModel.LTEBaseStationEVAHD:
                case FadingMIMOModel.LTEMobileStationETUHD:
                case FadingMIMOModel.LTEMobileStationEPAHD:
                case FadingMIMOModel.LTEMobileStationEVAHD:
                    em.LTESettings.LTEDopplerFrequency = LTEDoppler.High;
                    break;
                // Example: LTEBaseStationEPALD stores LTEDoppler.Low here. Its LTESpeed is not
                // written, so it keeps whatever an earlier OTA model left.
                case FadingMIMOModel.LTEBaseStationETULD:
                case FadingMIMOModel.LTEBaseStationEPALD:
                case FadingMIMOModel.LTEBaseStationEVALD:
                case FadingMIMOModel.LTEMobileStationETULD:
                case FadingMIMOModel.LTEMobileStationEPALD:
                case FadingMIMOModel.LTEMobileStationEVALD:
                    em.LTESettings.LTEDopplerFrequency = LTEDoppler.Low;
                    break;
                case FadingMIMOModel.LTEBaseStationETUMD:
                case FadingMIMOModel.LTEBaseStationEPAMD:
                case FadingMIMOModel.LTEBaseStationEVAMD:
                case FadingMIMOModel.LTEMobileStationETUMD:
                case FadingMIMOModel.LTEMobileStationEPAMD:
                case FadingMIMOModel.LTEMobileStationEVAMD:
                    em.LTESettings.LTEDopplerFrequency = LTEDoppler.Medium;
                    break;
                // The ten low-speed OTA models, single-probe and Multiprobe, store LTESpeed.Low.
                // Single-cluster EPA is in this list, so it gets a speed, but its ASAoASpread is
                // left untouched.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeed:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe:
                    em.LTESettings.LTESpeed = LTESpeed.Low;
                    break;
                // The ten middle-speed counterparts store LTESpeed.Middle under the same rule.
                // Single-cluster EPA again gets speed without spread.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeed:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe:
                    em.LTESettings.LTESpeed = LTESpeed.Middle;
                    break;
                // The single-cluster SCME models set speed and spread together. Example:
                // LTEOTASingleClusterSCMELowSpeedWideMultiprobe stores LTESpeed.Low and
                // ASAoASpread Wide here, SingleClusterSCME in the scenario switch and
                // MultiprobeState true next. It keeps its earlier MultiprobeConstellation.
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrowMultiprobe:
                    em.LTESettings.LTESpeed = LTESpeed.Middle;
                    em.LTESettings.ASAoASpread = LTEASAoASpread.Narrow;
                    break;
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWideMultiprobe:
                    em.LTESettings.LTESpeed = LTESpeed.Middle;
                    em.LTESettings.ASAoASpread = LTEASAoASpread.Wide;
                    break;
                // Low-speed single-cluster SCME stores Low with Narrow or Wide; the middle-speed
                // models just above store Middle with the same spread split.
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrowMultiprobe:
                    em.LTESettings.LTESpeed = LTESpeed.Low;
                    em.LTESettings.ASAoASpread = LTEASAoASpread.Narrow;
                    break;
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWideMultiprobe:
                    em.LTESettings.LTESpeed = LTESpeed.Low;
                    em.LTESettings.ASAoASpread = LTEASAoASpread.Wide;
                    break;

            }

            // Multiprobe
            switch (em.ChannelModel)
            {
                // MultiprobeState is set false for the fifteen single-probe OTA models and the
                // eighteen base and mobile condition models, and true for the fifteen Multiprobe
                // models. The LTE train and moving propagation models, and every non-LTE model,
                // have no section, so their MultiprobeState stays as it was.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeed:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeed:
                case FadingMIMOModel.LTEOTAWinnerII:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeed:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeed:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWide:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrow:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWide:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeed:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeed:
                // The condition models are also forced to false, so choosing one after a
                // Multiprobe model clears the flag.
                case FadingMIMOModel.LTEBaseStationETULD:
                case FadingMIMOModel.LTEBaseStationEPALD:
                case FadingMIMOModel.LTEBaseStationEVALD:
                case FadingMIMOModel.LTEMobileStationETULD:
                case FadingMIMOModel.LTEMobileStationEPALD:
                case FadingMIMOModel.LTEMobileStationEVALD:
                case FadingMIMOModel.LTEBaseStationETUMD:
                case FadingMIMOModel.LTEBaseStationEPAMD:
                case FadingMIMOModel.LTEBaseStationEVAMD:
                case FadingMIMOModel.LTEMobileStationETUMD:
                case FadingMIMOModel.LTEMobileStationEPAMD:
                case FadingMIMOModel.LTEMobileStationEVAMD:
                case FadingMIMOModel.LTEBaseStationETUHD:
                case FadingMIMOModel.LTEBaseStationEPAHD:
                case FadingMIMOModel.LTEBaseStationEVAHD:
                case FadingMIMOModel.LTEMobileStationETUHD:
                case FadingMIMOModel.LTEMobileStationEPAHD:
                case FadingMIMOModel.LTEMobileStationEVAHD:
                    em.LTESettings.MultiprobeState = false;
                    break;
                // The Multiprobe suffix alone sets the flag true; each of these fifteen shares its
                // scenario and speed with the single-probe twin listed above.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAWinnerIIMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPALowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterEPAMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterSCMELowSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedNarrowMultiprobe:
                case FadingMIMOModel.LTEOTASingleClusterMiddleSpeedWideMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe:
                    em.LTESettings.MultiprobeState = true;
                    break;
            }

            // Set Multiprobe Constellation (currently only in LTE)
            switch (em.ChannelModel)
            {
                // The constellation is only ever set to FullCircle, and only for nine of the
                // fifteen Multiprobe models: ModifiedSCMEMicro, SCMEMicro, SCMEMacro and 2DUniform
                // at both speeds, plus WinnerII. The six single-cluster Multiprobe models are not
                // listed, and no model resets the value. For those six and for all other models,
                // the value after this method comes from an earlier assignment.
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAModifiedSCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMicroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTASCMEMacroMiddleSpeedMultiprobe:
                case FadingMIMOModel.LTEOTAWinnerIIMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformLowSpeedMultiprobe:
                case FadingMIMOModel.LTEOTA2DUniformMiddleSpeedMultiprobe:
                    em.LTESettings.MultiprobeConstellation = MultiprobeConstellation.FullCircle;
                    break;
            }

            // Set DVB echo type (fading parameters)
            switch (em.ChannelModel)
            {
                // EchoType is written only for the three SFN models, each to its own value. The
                // other DVB models keep their previous EchoType.
                case FadingMIMOModel.DVBHSFNStrongLongEcho:
                    em.DVBSettings.EchoType = DVBEcho.StrongLong;
                    break;
                case FadingMIMOModel.DVBHSFNStrongShortEcho:
                    em.DVBSettings.EchoType = DVBEcho.StrongShort;
                    break;
                case FadingMIMOModel.DVBHSFNWeakLongEcho:
                    em.DVBSettings.EchoType = DVBEcho.WeakLong;
                    break;
            }

            // Set the FixedWIMAX Antenna Type 
            switch (em.ChannelModel)
            {
                // The antenna type comes from the Omni or ThirtyDegree part of the name, fourteen
                // models each. Models from other technologies leave AntennaType alone.
                case FadingMIMOModel.OFDMSUIOneOmniNinety:
                case FadingMIMOModel.OFDMSUIOneOmniSeventyFive:
                case FadingMIMOModel.OFDMSUITwoOmniNinety:
                case FadingMIMOModel.OFDMSUITwoOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeOmniNinety:
                case FadingMIMOModel.OFDMSUIThreeOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFourOmniNinety:
                case FadingMIMOModel.OFDMSUIFourOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveOmniNinety:
                case FadingMIMOModel.OFDMSUIFiveOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveOmniFifty:
                case FadingMIMOModel.OFDMSUISixOmniNinety:
                case FadingMIMOModel.OFDMSUISixOmniSeventyFive:
                case FadingMIMOModel.OFDMSUISixOmniFifty:
                    em.FixedWiMaxSettings.AntennaType = FixedWIMAXAntennaType.Omni;
                    break;

                // The ThirtyDegree models store FixedWIMAXAntennaType.Thirty. Together with the
                // Omni section, this covers all 28 OFDMSUI models.
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeFifty:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeFifty:
                    em.FixedWiMaxSettings.AntennaType = FixedWIMAXAntennaType.Thirty;
                    break;
            }

            // Set the FixedWiMAX Cell Coverage
            switch (em.ChannelModel)
            {
                // Cell coverage comes from the trailing Fifty, SeventyFive or Ninety. Only SUI
                // five and six have Fifty variants, so this section has four labels while the
                // others have twelve. Example: OFDMSUIFiveOmniFifty ends with technology
                // FixedWIMAX, scenario SUI5, antenna Omni and coverage Fifty, with LinkDirection
                // untouched.
                case FadingMIMOModel.OFDMSUIFiveOmniFifty:

                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeFifty:
                case FadingMIMOModel.OFDMSUISixOmniFifty:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeFifty:
                    em.FixedWiMaxSettings.CellCoverage = FixedWIMAXCellCoverage.Fifty;
                    break;

                // There are twelve SeventyFive models, one per SUI number and antenna name.
                case FadingMIMOModel.OFDMSUIOneOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUITwoOmniSeventyFive:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFourOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveOmniSeventyFive:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeSeventyFive:
                case FadingMIMOModel.OFDMSUISixOmniSeventyFive:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeSeventyFive:
                    em.FixedWiMaxSettings.CellCoverage = FixedWIMAXCellCoverage.SeventyFive;
                    break;

                // There are twelve Ninety models, likewise one per SUI number and antenna name.
                // This is the last switch; a caller sees every result through em.
                case FadingMIMOModel.OFDMSUIOneOmniNinety:
                case FadingMIMOModel.OFDMSUIOneThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUITwoOmniNinety:
                case FadingMIMOModel.OFDMSUITwoThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIThreeOmniNinety:
                case FadingMIMOModel.OFDMSUIThreeThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFourOmniNinety:
                case FadingMIMOModel.OFDMSUIFourThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUIFiveOmniNinety:
                case FadingMIMOModel.OFDMSUIFiveThirtyDegreeNinety:
                case FadingMIMOModel.OFDMSUISixOmniNinety:
                case FadingMIMOModel.OFDMSUISixThirtyDegreeNinety:
                    em.FixedWiMaxSettings.CellCoverage = FixedWIMAXCellCoverage.Ninety;
                    break;

            }


        }
    }
}

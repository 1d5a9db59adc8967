/*
 * Picks a predefined SISO fading model for a radio technology by walking nested switch statements
 * over the technology and then, depending on the technology, the link direction, frequency band,
 * scenario or echo type. GetModel is a pure lookup: it keeps no state, needs no earlier call, and
 * returns at the first matching case. Combinations it does not know mostly fall back to
 * FadingSISOModel.Default, though a few branches substitute a model of their own instead. The
 * HSDPA branch alone rewrites an unknown band or scenario to band 1 or Case1 before looking up, so
 * an HSDPA request always ends on a real model.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.WelvoTix.Apps.Fading.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public static partial class FadingProfiles
    {
        #region Methods

        /// <summary>
        /// Get FadingModel from technology
        /// </summary>
        /// <param name="technology"></param>
        /// <param name="linkDirection"></param>
        /// <param name="frequencyBand"></param>
        /// <param name="scenario"></param>
        /// <param name="ofdmAntennaType"></param>
        /// <param name="ofdmCellCoverage"></param>
        /// <param name="echoType"></param>
        /// <returns></returns>
        public static FadingSISOModel GetModel(FadingSISOTechnology technology, FadingSISOLinkDirection linkDirection, int frequencyBand, FadingSISOScenario scenario, FadingSISOOFDMAntennaType ofdmAntennaType, FadingSISOOFDMCellCoverage ofdmCellCoverage, FadingSISODVBSFNEchoType echoType)
        {
            // The outer switch picks the technology, and each technology then decides for itself
            // which inputs matter. linkDirection is read only for CDMA2000, LTE and WCDMA;
            // frequencyBand only for CDMA2000, cdmaOne, HSDPA, HSUPA, LTE and xEVDO; echoType only
            // for DVB. Any input a branch does not read can hold any value without changing the
            // result, so tests for one technology need not set the others' parameters.
            switch (technology)
            {
                // CDMA2000 splits on link direction before the scenario because the two sides
                // offer different scenario sets: the base station accepts Case1 to Case4 and the
                // mobile station Case1 to Case6.
                case FadingSISOTechnology.CDMA2000:
                    switch (linkDirection)
                    {
                        case FadingSISOLinkDirection.BaseStation:
                            // Base station models depend on the scenario alone and ignore the
                            // band. Example: Case3 on band 1 and Case3 on band 20 both return
                            // CDMA2000BaseStationCaseThree.
                            switch (scenario)
                            {
                                case FadingSISOScenario.Case1:
                                    return FadingSISOModel.CDMA2000BaseStationCaseOne;
                                case FadingSISOScenario.Case2:
                                    return FadingSISOModel.CDMA2000BaseStationCaseTwo;
                                case FadingSISOScenario.Case3:
                                    return FadingSISOModel.CDMA2000BaseStationCaseThree;
                                case FadingSISOScenario.Case4:
                                    return FadingSISOModel.CDMA2000BaseStationCaseFour;
                                // Case5 and Case6 are valid only on the mobile side, so here they
                                // return Default along with every other unlisted scenario.
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // On the mobile station side only Case2 reads the band; the other five
                        // cases map one scenario to one model.
                        case FadingSISOLinkDirection.MobileStation:
                            switch (scenario)
                            {
                                case FadingSISOScenario.Case1:
                                    return FadingSISOModel.CDMA2000MobileStationCaseOne;
                                case FadingSISOScenario.Case2:
                                    // Case2 has two band variants. Bands 1, 4, 6 and 8 select the
                                    // TwoTwo model, and every other integer, including 0 and
                                    // negative values, selects TwoOne rather than Default, so this
                                    // inner switch always yields a Case2 model. Example: band 4
                                    // gives CDMA2000MobileStationCaseTwoTwo, band 5 gives
                                    // CDMA2000MobileStationCaseTwoOne.
                                    switch (frequencyBand)
                                    {
                                        case 1:
                                        case 4:
                                        case 6:
                                        case 8:
                                            return FadingSISOModel.CDMA2000MobileStationCaseTwoTwo;
                                        default:
                                            return FadingSISOModel.CDMA2000MobileStationCaseTwoOne;
                                    }
                                case FadingSISOScenario.Case3:
                                    return FadingSISOModel.CDMA2000MobileStationCaseThree;
                                case FadingSISOScenario.Case4:
                                    return FadingSISOModel.CDMA2000MobileStationCaseFour;
                                case FadingSISOScenario.Case5:
                                    return FadingSISOModel.CDMA2000MobileStationCaseFive;
                                case FadingSISOScenario.Case6:
                                    return FadingSISOModel.CDMA2000MobileStationCaseSix;
                                // Scenarios beyond Case6, such as Case8 or any ITU profile, end
                                // here for the mobile side.
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Reached when linkDirection is neither BaseStation nor MobileStation; no
                        // scenario is examined in that case, so even Case1 returns Default.
                        default:
                            return FadingSISOModel.Default;
                    }
                // cdmaOne does not read the link direction, so the same scenario returns the same
                // model for either side.
                case FadingSISOTechnology.cdmaOne:
                    switch (scenario)
                    {
                        case FadingSISOScenario.Case1:
                            return FadingSISOModel.cdmaOneCaseOne;
                        case FadingSISOScenario.Case2:
                            // Unlike the CDMA2000 Case2 split, cdmaOne Case2 knows only bands 0
                            // and 1 and has no catch-all variant. Example: band 0 gives
                            // cdmaOneCaseTwoZero, band 1 gives cdmaOneCaseTwoOne, and band 2
                            // returns Default rather than either Case2 model.
                            switch (frequencyBand)
                            {
                                case 0:
                                    return FadingSISOModel.cdmaOneCaseTwoZero;
                                case 1:
                                    return FadingSISOModel.cdmaOneCaseTwoOne;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        case FadingSISOScenario.Case3:
                            return FadingSISOModel.cdmaOneCaseThree;
                        case FadingSISOScenario.Case4:
                            return FadingSISOModel.cdmaOneCaseFour;
                        case FadingSISOScenario.Case5:
                            return FadingSISOModel.cdmaOneCaseFive;
                        // cdmaOne offers Case1 to Case5; Case6 and every other scenario land here.
                        default:
                            return FadingSISOModel.Default;
                    }
                // COST259 recognises three tap-profile scenarios and reads neither band nor
                // direction. The similarly named GSMEDGE scenarios such as TUx12Tap1 are different
                // enum values and return Default here.
                case FadingSISOTechnology.COST259:
                    switch (scenario)
                    {
                        case FadingSISOScenario.RAx10Tap:
                            return FadingSISOModel.COST259RAxTenT;
                        case FadingSISOScenario.HTx20Tap:
                            return FadingSISOModel.COST259HTxTwentyT;
                        case FadingSISOScenario.TUx20Tap:
                            return FadingSISOModel.COST259TUxTwentyT;
                        default:
                            return FadingSISOModel.Default;
                    }
                // GSMEDGE maps twelve scenarios one to one, with no band or direction dependency.
                // Each tap-count profile has a Tap1 and a Tap2 variant, and they resolve to
                // separate models.
                case FadingSISOTechnology.GSMEDGE:
                    switch (scenario)
                    {
                        case FadingSISOScenario.RAx1:
                            return FadingSISOModel.GSMEDGERAxOne;
                        case FadingSISOScenario.RAx2:
                            return FadingSISOModel.GSMEDGERAxTwo;
                        case FadingSISOScenario.HTx12Tap1:
                            return FadingSISOModel.GSMEDGEHTxTwelveTapOne;
                        case FadingSISOScenario.HTx12Tap2:
                            return FadingSISOModel.GSMEDGEHTxTwelveTapTwo;
                        case FadingSISOScenario.HTx6Tap1:
                            return FadingSISOModel.GSMEDGEHTxSixTapOne;
                        case FadingSISOScenario.HTx6Tap2:
                            return FadingSISOModel.GSMEDGEHTxSixTapTwo;
                        case FadingSISOScenario.TUx12Tap1:
                            return FadingSISOModel.GSMEDGETUxTwelveTapOne;
                        case FadingSISOScenario.TUx12Tap2:
                            return FadingSISOModel.GSMEDGETUxTwelveTapTwo;
                        case FadingSISOScenario.TUx6Tap1:
                            return FadingSISOModel.GSMEDGETUxSixTapOne;
                        case FadingSISOScenario.TUx6Tap2:
                            return FadingSISOModel.GSMEDGETUxSixTapTwo;
                        // EQx is also accepted by the TETRA branch, where it yields TETRAE; the
                        // same scenario value gives GSMEDGEEQx here, so only the technology
                        // argument tells the two apart.
                        case FadingSISOScenario.EQx:
                            return FadingSISOModel.GSMEDGEEQx;
                        case FadingSISOScenario.TIx:
                            return FadingSISOModel.GSMEDGETIx;
                        // Unlisted scenarios, including the plain RAx, TUx and HTx values that
                        // TETRA uses, return Default for GSMEDGE.
                        default:
                            return FadingSISOModel.Default;
                    }
                // HSDPA is the only branch that repairs its inputs before the lookup. The
                // allowed-band list holds exactly the eighteen bands that appear in the band
                // groups below, so a band outside it is replaced with band 1 instead of reaching a
                // Default case.
                case FadingSISOTechnology.HSDPA:
                    // The list is built afresh on every call that reaches this branch. Its
                    // insertion order follows the five band groups used below (1 to 4, 9, 10, 25;
                    // then 5, 6, 8, 19, 20; then 7; then 11, 21; then 12 to 14); Contains does not
                    // depend on that order.
                    List<int> hsdpaFrequencyBandAllowed = new List<int>();
                    hsdpaFrequencyBandAllowed.Add(1);
                    hsdpaFrequencyBandAllowed.Add(2);
                    hsdpaFrequencyBandAllowed.Add(3);
                    hsdpaFrequencyBandAllowed.Add(4);
                    hsdpaFrequencyBandAllowed.Add(9);
                    hsdpaFrequencyBandAllowed.Add(10);
                    hsdpaFrequencyBandAllowed.Add(25);
                    hsdpaFrequencyBandAllowed.Add(5);
                    hsdpaFrequencyBandAllowed.Add(6);
                    hsdpaFrequencyBandAllowed.Add(8);
                    hsdpaFrequencyBandAllowed.Add(19);
                    hsdpaFrequencyBandAllowed.Add(20);
                    hsdpaFrequencyBandAllowed.Add(7);
                    hsdpaFrequencyBandAllowed.Add(11);
                    hsdpaFrequencyBandAllowed.Add(21);
                    hsdpaFrequencyBandAllowed.Add(12);
                    hsdpaFrequencyBandAllowed.Add(13);
                    hsdpaFrequencyBandAllowed.Add(14);
                    
                    // frequencyBand is an int passed by value, so this reassignment changes only
                    // the local copy used by the lookup below; the caller's variable keeps its
                    // original value. Example: band 15 is not in the list, becomes 1, and then
                    // falls into the first group.
                    if (!hsdpaFrequencyBandAllowed.Contains(frequencyBand))
                    {
                        frequencyBand = 1;
                    }
                    // Allowed scenarios are Case1 to Case6, Case8 and the three ITU profiles;
                    // Case7, the extended LTE profiles and every other scenario are rejected by
                    // the check that follows.
                    List<FadingSISOScenario> hsdpaScenarioAllowed = new List<FadingSISOScenario>();
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case1);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case2);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case3);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case4);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case5);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case6);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.Case8);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.ITUPedestrianA);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.ITUPedestrianB);
                    hsdpaScenarioAllowed.Add(FadingSISOScenario.ITUVehicularA);
                    
                    // The scenario gets the same repair, again on a local copy only. Both repairs
                    // must run before the switch; without them an unknown band or scenario would
                    // reach a Default case instead of the band 1 or Case1 models. Example: Case7
                    // on band 15 becomes Case1 on band 1 and returns HSDPACaseOneOne.
                    if (!hsdpaScenarioAllowed.Contains(scenario))
                    {
                        scenario = FadingSISOScenario.Case1;
                    }
                    
                    // Every scenario block below uses the same five band groups, and in all blocks
                    // except ITUVehicularA the last word of the model name numbers the group: One
                    // for 1, 2, 3, 4, 9, 10 and 25; Two for 5, 6, 8, 19 and 20; Three for 7; Four
                    // for 11 and 21; Five for 12, 13 and 14.
                    switch (scenario)
                    {
                        case FadingSISOScenario.Case1:
                            // Example: Case1 on band 19 lands in the second group and returns
                            // HSDPACaseOneTwo; band 25 lands in the first group and returns
                            // HSDPACaseOneOne.
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseOneOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseOneTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseOneThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseOneFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseOneFive;
                                // This default is taken only if a band is in the allowed list
                                // above but missing from these cases, so the list and every block
                                // in this branch have to be kept in step when a band is added or
                                // removed.
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // A band added to only one scenario block would make that scenario alone
                        // return Default for it while the other nine return a model, so changes to
                        // the grouping belong in all ten blocks.
                        case FadingSISOScenario.Case2:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseTwoOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseTwoTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseTwoThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseTwoFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseTwoFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: Case3 on band 7 is the single-band third group and returns
                        // HSDPACaseThreeThree.
                        case FadingSISOScenario.Case3:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseThreeOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseThreeTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseThreeThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseThreeFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseThreeFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: Case4 on band 21 shares the fourth group with band 11 and
                        // returns HSDPACaseFourFour.
                        case FadingSISOScenario.Case4:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseFourOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseFourTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseFourThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseFourFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseFourFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: Case5 on band 13 returns HSDPACaseFiveFive, as do bands 12 and
                        // 14.
                        case FadingSISOScenario.Case5:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseFiveOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseFiveTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseFiveThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseFiveFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseFiveFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Case6 is the last consecutive case block; the next one is Case8, because
                        // Case7 is not in the allowed list and has already been rewritten to Case1
                        // before reaching this switch.
                        case FadingSISOScenario.Case6:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseSixOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseSixTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseSixThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseSixFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseSixFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: Case8 on band 25 gives HSDPACaseEightOne and on band 5 gives
                        // HSDPACaseEightTwo.
                        case FadingSISOScenario.Case8:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPACaseEightOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPACaseEightTwo;
                                case 7:
                                    return FadingSISOModel.HSDPACaseEightThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPACaseEightFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPACaseEightFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // The three ITU profile blocks use PA, PB and VA in the model name in
                        // place of CaseN. Example: ITUPedestrianA on band 2 gives HSDPAPAOne.
                        case FadingSISOScenario.ITUPedestrianA:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPAPAOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPAPATwo;
                                case 7:
                                    return FadingSISOModel.HSDPAPAThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPAPAFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPAPAFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: ITUPedestrianB on band 20 gives HSDPAPBTwo, and on band 11
                        // gives HSDPAPBFour.
                        case FadingSISOScenario.ITUPedestrianB:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPAPBOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPAPBTwo;
                                case 7:
                                    return FadingSISOModel.HSDPAPBThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPAPBFour;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPAPBFive;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // This block keeps the One, Two and Three suffixes for the first three
                        // groups but maps the fourth group to HSDPAVASeven and the fifth to
                        // HSDPAVAEight, so here the suffix is not the group index. Example: band
                        // 11 gives HSDPAVASeven, band 14 gives HSDPAVAEight.
                        case FadingSISOScenario.ITUVehicularA:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSDPAVAOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSDPAVATwo;
                                case 7:
                                    return FadingSISOModel.HSDPAVAThree;
                                case 11:
                                case 21:
                                    return FadingSISOModel.HSDPAVASeven;
                                case 12:
                                case 13:
                                case 14:
                                    return FadingSISOModel.HSDPAVAEight;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Every scenario left after the repair above has its own block, so this
                        // default is taken only if a scenario is added to the allowed list without
                        // a matching case here.
                        default:
                            return FadingSISOModel.Default;
                    }
                // HSUPA uses the same scenario names and the first three band groups of HSDPA but
                // does no input repair, has no blocks for Case5, Case6 or Case8, and no groups for
                // bands 11, 21 or 12 to 14. Example: Case1 on band 11 returns Default here, while
                // the same inputs give HSDPACaseOneFour under HSDPA.
                case FadingSISOTechnology.HSUPA:
                    switch (scenario)
                    {
                        case FadingSISOScenario.Case1:
                            // Example: Case1 on band 3 returns HSUPACaseOneOne, band 8 returns
                            // HSUPACaseOneTwo and band 7 returns HSUPACaseOneThree.
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPACaseOneOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPACaseOneTwo;
                                case 7:
                                    return FadingSISOModel.HSUPACaseOneThree;
                                // Any band outside the three groups, including 0 and bands 11 to
                                // 14, ends here.
                                default:
                                    return FadingSISOModel.Default;
                            }

                        // Example: Case2 on band 7 returns HSUPACaseTwoThree; band 21 returns
                        // Default.
                        case FadingSISOScenario.Case2:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPACaseTwoOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPACaseTwoTwo;
                                case 7:
                                    return FadingSISOModel.HSUPACaseTwoThree;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: Case3 on band 10 is in the first group and returns
                        // HSUPACaseThreeOne.
                        case FadingSISOScenario.Case3:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPACaseThreeOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPACaseThreeTwo;
                                case 7:
                                    return FadingSISOModel.HSUPACaseThreeThree;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: Case4 on band 6 is in the second group and returns
                        // HSUPACaseFourTwo.
                        case FadingSISOScenario.Case4:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPACaseFourOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPACaseFourTwo;
                                case 7:
                                    return FadingSISOModel.HSUPACaseFourThree;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // The ITU profile blocks follow the HSDPA naming with an HSUPA prefix and
                        // stop at the Three suffix. Example: ITUPedestrianA on band 9 gives
                        // HSUPAPAOne.
                        case FadingSISOScenario.ITUPedestrianA:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPAPAOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPAPATwo;
                                case 7:
                                    return FadingSISOModel.HSUPAPAThree;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: ITUPedestrianB on band 19 gives HSUPAPBTwo.
                        case FadingSISOScenario.ITUPedestrianB:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPAPBOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPAPBTwo;
                                case 7:
                                    return FadingSISOModel.HSUPAPBThree;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // Example: ITUVehicularA on band 7 gives HSUPAVAThree; unlike HSDPA there
                        // are no Seven or Eight variants.
                        case FadingSISOScenario.ITUVehicularA:
                            switch (frequencyBand)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 9:
                                case 10:
                                case 25:
                                    return FadingSISOModel.HSUPAVAOne;
                                case 5:
                                case 6:
                                case 8:
                                case 19:
                                case 20:
                                    return FadingSISOModel.HSUPAVATwo;
                                case 7:
                                    return FadingSISOModel.HSUPAVAThree;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // HSUPA has seven scenario blocks (Case1 to Case4 and the three ITU
                        // profiles); anything else, such as Case5, ends here with no fallback to
                        // Case1.
                        default:
                            return FadingSISOModel.Default;
                    }
                // LTE tests four special scenarios with if statements ahead of the direction and
                // band switches, so those four return the same model whatever linkDirection and
                // frequencyBand hold, even an unrecognised direction or band 0.
                case FadingSISOTechnology.LTE:
                    if (scenario == FadingSISOScenario.HSTT)
                    {
                        return FadingSISOModel.LTEHighSpeedTrainTunnel;
                    }
                    if (scenario == FadingSISOScenario.HSTO)
                    {
                        return FadingSISOModel.LTEHighSpeedTrainOpenSpace;
                    }
                    // ETU200 and AWGN select the two moving-propagation models. Each of the four
                    // checks compares against a different scenario value, so their order does not
                    // change the result.
                    if (scenario == FadingSISOScenario.ETU200)
                    {
                        return FadingSISOModel.LTEMovingPropagationOne;
                    }
                    if (scenario == FadingSISOScenario.AWGN)
                    {
                        return FadingSISOModel.LTEMovingPropagationTwo;
                    }
                    // After the special checks only the three extended channel profiles can
                    // produce a model. For each direction the band is chosen before the profile,
                    // the reverse of the scenario-then-band order used by the other branches.
                    switch (linkDirection)
                    {
                        case FadingSISOLinkDirection.BaseStation:
                            // The base station side lists bands 1 to 10 and 13; bands 11, 12 and
                            // any other value return Default. Example: band 13 with
                            // ExtendedTypicalUrban returns LTEBaseStationBandThirteenETU.
                            switch (frequencyBand)
                            {
                                case 1:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandOneEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandOneETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandOneEVA;
                                        // A scenario that is not one of the three extended
                                        // profiles, for example Case1, returns Default even on a
                                        // listed band.
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 2:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandTwoEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandTwoETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandTwoEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                // Example: base station, band 3, ExtendedPedestrianA returns
                                // LTEBaseStationBandThreeEPA.
                                case 3:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandThreeEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandThreeETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandThreeEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 4:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandFourEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandFourETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandFourEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                // Example: base station, band 5, ExtendedVehicularA returns
                                // LTEBaseStationBandFiveEVA.
                                case 5:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandFiveEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandFiveETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandFiveEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 6:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandSixEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandSixETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandSixEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 7:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandSevenEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandSevenETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandSevenEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 8:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandEightEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandEightETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandEightEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 9:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandNineEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandNineETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandNineEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 10:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandTenEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandTenETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandTenEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 13:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEBaseStationBandThirteenEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEBaseStationBandThirteenETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEBaseStationBandThirteenEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                // Band 11, band 12, band 0 and anything above 13 land here for the
                                // base station side.
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // The mobile station side lists the same bands and profiles as the base
                        // station side and differs only in the model family, so a band added to
                        // one side has to be added to the other to keep the two sides offering the
                        // same combinations.
                        case FadingSISOLinkDirection.MobileStation:
                            switch (frequencyBand)
                            {
                                // Example: mobile station, band 1, ExtendedVehicularA returns
                                // LTEMobileStationBandOneEVA.
                                case 1:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandOneEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandOneETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandOneEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 2:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandTwoEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandTwoETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandTwoEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 3:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandThreeEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandThreeETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandThreeEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 4:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandFourEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandFourETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandFourEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 5:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandFiveEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandFiveETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandFiveEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 6:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandSixEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandSixETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandSixEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 7:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandSevenEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandSevenETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandSevenEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 8:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandEightEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandEightETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandEightEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 9:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandNineEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandNineETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandNineEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                case 10:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandTenEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandTenETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandTenEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                // Band 13 follows band 10 directly in both direction switches;
                                // bands 11 and 12 have no entries.
                                case 13:
                                    switch (scenario)
                                    {
                                        case FadingSISOScenario.ExtendedPedestrianA:
                                            return FadingSISOModel.LTEMobileStationBandThirteenEPA;
                                        case FadingSISOScenario.ExtendedTypicalUrban:
                                            return FadingSISOModel.LTEMobileStationBandThirteenETU;
                                        case FadingSISOScenario.ExtendedVehicularA:
                                            return FadingSISOModel.LTEMobileStationBandThirteenEVA;
                                        default:
                                            return FadingSISOModel.Default;
                                    }
                                // Unlisted bands return Default for the mobile station side even
                                // when the scenario is a valid extended profile.
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // A link direction other than base or mobile station returns Default, but
                        // only after the four special scenarios above have been checked.
                        default:
                            return FadingSISOModel.Default;
                    }

                // DVB reads neither link direction nor band. Its fallbacks differ from the rest of
                // the method: an unmatched scenario returns DVBTP16 and an unmatched echo type
                // returns the weak long echo model, so this branch never returns Default.
                case FadingSISOTechnology.DVB:
                    switch (scenario)
                    {
                        case FadingSISOScenario.DVBHMobileSFN:
                            // Only the DVBHMobileSFN scenario reads echoType; the other DVB
                            // scenarios ignore it.
                            switch (echoType)
                            {
                                case FadingSISODVBSFNEchoType.StrongLong:
                                    return FadingSISOModel.DVBHSFNStrongLongEcho;

                                case FadingSISODVBSFNEchoType.StrongShort:
                                    return FadingSISOModel.DVBHSFNStrongShortEcho;

                                // WeakLong shares its return with the default label, so any echo
                                // type other than StrongLong and StrongShort selects
                                // DVBHSFNWeakLongEcho.
                                case FadingSISODVBSFNEchoType.WeakLong:
                                default:
                                    return FadingSISOModel.DVBHSFNWeakLongEcho;
                            }
                        // Portable indoor, portable outdoor and the mobile TU6 scenario map one to
                        // one.
                        case FadingSISOScenario.DVBHPI:
                            return FadingSISOModel.DVBHPortableIndoor;
                        case FadingSISOScenario.DVBHPO:
                            return FadingSISOModel.DVBHPortableOutdoor;
                        case FadingSISOScenario.DVBTMobileTU6:
                            return FadingSISOModel.DVBTMobileTU6;
                        case FadingSISOScenario.DVBTP16:
                            return FadingSISOModel.DVBTP16;
                        // DVBTP16 is listed explicitly and is also the fallback. Example: Case1
                        // passed with the DVB technology yields DVBTP16, not Default.
                        default:
                            return FadingSISOModel.DVBTP16;
                    }

                // TDSCDMA recognises Case1 to Case3 only, regardless of direction and band; Case4
                // and every other scenario return Default.
                case FadingSISOTechnology.TDSCDMA:
                    switch (scenario)
                    {
                        case FadingSISOScenario.Case1:
                            return FadingSISOModel.TDSCDMACaseOne;
                        case FadingSISOScenario.Case2:
                            return FadingSISOModel.TDSCDMACaseTwo;
                        case FadingSISOScenario.Case3:
                            return FadingSISOModel.TDSCDMACaseThree;
                        default:
                            return FadingSISOModel.Default;
                    }

                // TETRA maps six scenarios one to one. Static, RAx, TUx, BUx and HTx are different
                // values from the GSMEDGE RAx1 or HTx12Tap1 family, so a GSMEDGE scenario passed
                // here returns Default; EQx is the one scenario both branches accept.
                case FadingSISOTechnology.TETRA:
                    switch (scenario)
                    {
                        case FadingSISOScenario.Static:
                            return FadingSISOModel.TETRAS;
                        case FadingSISOScenario.RAx:
                            return FadingSISOModel.TETRAR;
                        case FadingSISOScenario.TUx:
                            return FadingSISOModel.TETRAT;
                        case FadingSISOScenario.BUx:
                            return FadingSISOModel.TETRAB;
                        case FadingSISOScenario.HTx:
                            return FadingSISOModel.TETRAH;
                        case FadingSISOScenario.EQx:
                            return FadingSISOModel.TETRAE;
                        default:
                            return FadingSISOModel.Default;
                    }

                // WCDMA splits on direction like CDMA2000 and reads no band. Both sides add
                // BirthDeath and MovingPropagation to their numbered cases: Case1 to Case4 for the
                // base station, Case1 to Case6 for the mobile station.
                case FadingSISOTechnology.WCDMA:
                    switch (linkDirection)
                    {
                        case FadingSISOLinkDirection.BaseStation:
                            switch (scenario)
                            {
                                case FadingSISOScenario.Case1:
                                    return FadingSISOModel.WCDMABaseStationCaseOne;
                                case FadingSISOScenario.Case2:
                                    return FadingSISOModel.WCDMABaseStationCaseTwo;
                                case FadingSISOScenario.Case3:
                                    return FadingSISOModel.WCDMABaseStationCaseThree;
                                case FadingSISOScenario.Case4:
                                    return FadingSISOModel.WCDMABaseStationCaseFour;
                                // BirthDeath and MovingPropagation appear only in this branch; the
                                // LTE branch reaches its moving-propagation models through the
                                // ETU200 and AWGN scenarios instead.
                                case FadingSISOScenario.BirthDeath:
                                    return FadingSISOModel.WCDMABaseStationCaseBirthDeath;
                                case FadingSISOScenario.MovingPropagation:
                                    return FadingSISOModel.WCDMABaseStationCaseMovingPropagation;
                                default:
                                    return FadingSISOModel.Default;
                            }

                        // Example: mobile station with Case5 returns WCDMAMobileStationCaseFive,
                        // while base station with Case5 returns Default.
                        case FadingSISOLinkDirection.MobileStation:
                            switch (scenario)
                            {
                                case FadingSISOScenario.Case1:
                                    return FadingSISOModel.WCDMAMobileStationCaseOne;
                                case FadingSISOScenario.Case2:
                                    return FadingSISOModel.WCDMAMobileStationCaseTwo;
                                case FadingSISOScenario.Case3:
                                    return FadingSISOModel.WCDMAMobileStationCaseThree;
                                case FadingSISOScenario.Case4:
                                    return FadingSISOModel.WCDMAMobileStationCaseFour;
                                case FadingSISOScenario.Case5:
                                    return FadingSISOModel.WCDMAMobileStationCaseFive;
                                case FadingSISOScenario.Case6:
                                    return FadingSISOModel.WCDMAMobileStationCaseSix;
                                // The mobile side model names drop the word Case for BirthDeath
                                // and MovingPropagation, unlike the base station side.
                                case FadingSISOScenario.BirthDeath:
                                    return FadingSISOModel.WCDMAMobileStationBirthDeath;
                                case FadingSISOScenario.MovingPropagation:
                                    return FadingSISOModel.WCDMAMobileStationMovingPropagation;
                                default:
                                    return FadingSISOModel.Default;
                            }
                        // A direction other than base or mobile station returns Default for every
                        // WCDMA scenario.
                        default:
                            return FadingSISOModel.Default;
                    }
                // WLAN has five scenarios, ModelA to ModelE, mapped one to one with no band or
                // direction input.
                case FadingSISOTechnology.WLAN:
                    switch (scenario)
                    {
                        case FadingSISOScenario.ModelA:
                            return FadingSISOModel.WirelessLANModelA;

                        case FadingSISOScenario.ModelB:
                            return FadingSISOModel.WirelessLANModelB;

                        case FadingSISOScenario.ModelC:
                            return FadingSISOModel.WirelessLANModelC;

                        case FadingSISOScenario.ModelD:
                            return FadingSISOModel.WirelessLANModelD;

                        case FadingSISOScenario.ModelE:
                            return FadingSISOModel.WirelessLANModelE;
                        default:
                            return FadingSISOModel.Default;
                    }

                // Config1 to Config4 each have two band variants and Config5 has one; direction is
                // never read.
                case FadingSISOTechnology.xEVDO:
                    switch (scenario)
                    {
                        case FadingSISOScenario.Config1:
                            // Bands 5 and 11 select the Two model and every other band the One
                            // model, so Config1 to Config4 always yield a model. Example: Config2
                            // on band 11 gives OnexEVDOConfigTwoTwo, on band 0
                            // OnexEVDOConfigTwoOne.
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingSISOModel.OnexEVDOConfigOneTwo;
                                default:
                                    return FadingSISOModel.OnexEVDOConfigOneOne;
                            }

                        case FadingSISOScenario.Config2:
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingSISOModel.OnexEVDOConfigTwoTwo;
                                default:
                                    return FadingSISOModel.OnexEVDOConfigTwoOne;
                            }
                        case FadingSISOScenario.Config3:
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingSISOModel.OnexEVDOConfigThreeTwo;
                                default:
                                    return FadingSISOModel.OnexEVDOConfigThreeOne;
                            }

                        case FadingSISOScenario.Config4:
                            switch (frequencyBand)
                            {
                                case 5:
                                case 11:
                                    return FadingSISOModel.OnexEVDOConfigFourTwo;
                                default:
                                    return FadingSISOModel.OnexEVDOConfigFourOne;
                            }

                        // Config5 returns a single model whatever the band.
                        case FadingSISOScenario.Config5:
                            return FadingSISOModel.OnexEVDOConfigFive;

                        // Any other scenario, for example Case1, returns Default for xEVDO.
                        default:
                            return FadingSISOModel.Default;
                    }

                // Reached for a technology with no case above, including an integer cast to the
                // enum that matches no named member.
                default:
                    return FadingSISOModel.Default;
            }
        }        

        #endregion
    }
}

/*
 * Enumerations for channel fading settings: the fading type, SISO scenarios and technologies,
 * per-standard scenario lists, WiMAX antenna and coverage choices, LTE options, and multiprobe and
 * path-source options. Most members carry a ScpiName with the token used in remote commands, and
 * many also carry a GuiName with the label shown on screen. The enums hold no logic; the
 * attributes carry each member's mapping. The same tokens recur across several enums with
 * different numeric values, so a number belongs only to its own enum, and converting between enums
 * has to go through the token or member name.
 */
using System;
using Agilent.Cdf.Api.ApplicationFramework;
using Agilent.Cdf.Api.UI;
using Agilent.Cdf.Api.UI.Scpi;
using System.Reflection;

namespace Agilent.WelvoTix.Apps.Fading.Common
{
    /// <summary>
    /// Fading type with explicit values 0 to 4. Mixed-case tokens such as STATic follow the SCPI
    /// habit where the uppercase part is the short form, so STAT and STATIC name the same choice.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum FadingType
    {
        [ScpiName("STATic")]
        [GuiName("Static")]
        Static = 0x00,
        /// <summary>
        /// Named None in code but labeled Pure Doppler and sent as PDOPpler. ScpiNameAlias adds
        /// CUSTom as a second accepted token for the same value 1, so token matching must check
        /// aliases as well as the main name.
        /// </summary>
        [ScpiName("PDOPpler")]
        [GuiName("Pure Doppler")]
        [ScpiNameAlias("CUSTom")]
        None = 0x01,
        [GuiName("Rayleigh")]
        [ScpiName("RAYLeigh")]
        Rayleigh = 0x02,
        [ScpiName("RICian")]
        [GuiName("Rician")]
        Rician = 0x03,
        [GuiName("Suzuki")]
        [ScpiName("SUZuki")]
        Suzuki = 0x04
    };

    /// <summary>
    /// Combined scenario list across technologies. None is 0, so a default-initialized value of
    /// this type means no scenario.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingSISOScenario
    {
        [ScpiName("NONE")]
        None = 0x00,
        [ScpiName("BDE")]
        BirthDeath = 0x01,
        [ScpiName("BUX")]
        BUx = 0x02,
        [ScpiName("CAS1")]
        Case1 = 0x03,
        [ScpiName("CAS2")]
        Case2 = 0x04,
        [ScpiName("CAS3")]
        Case3 = 0x05,
        [ScpiName("CAS4")]
        Case4 = 0x06,
        [ScpiName("CAS5")]
        Case5 = 0x07,
        [ScpiName("CAS6")]
        Case6 = 0x08,
        [ScpiName("CAS8")]
        Case8 = 0x09,
        [ScpiName("CFG1")]
        Config1 = 0x0a,
        [ScpiName("CFG2")]
        Config2 = 0x0b,
        [ScpiName("CFG3")]
        Config3 = 0x0c,
        [ScpiName("CFG4")]
        Config4 = 0x0d,
        [ScpiName("CFG5")]
        Config5 = 0x0e,
        [ScpiName("EQX")]
        EQx = 0x0f,
        [ScpiName("EPA")]
        ExtendedPedestrianA = 0x10,
        [ScpiName("EVA")]
        ExtendedVehicularA = 0x11,
        [ScpiName("ETU")]
        ExtendedTypicalUrban = 0x12,
        [ScpiName("HTX")]
        HTx = 0x13,
        [ScpiName("HTX12T1")]
        HTx12Tap1 = 0x14,
        [ScpiName("HTX12T2")]
        HTx12Tap2 = 0x15,
        [ScpiName("HTX6T1")]
        HTx6Tap1 = 0x16,
        [ScpiName("HTX6T2")]
        HTx6Tap2 = 0x17,
        [ScpiName("HTX20T")]
        HTx20Tap = 0x18,
        [ScpiName("IPA")]
        ITUPedestrianA = 0x19,
        [ScpiName("IPB")]
        ITUPedestrianB = 0x1a,
        [ScpiName("IVA")]
        ITUVehicularA = 0x1b,
        [ScpiName("MODELA")]
        ModelA = 0x1c,
        [ScpiName("MODELB")]
        ModelB = 0x1d,
        [ScpiName("MODELC")]
        ModelC = 0x1e,
        [ScpiName("MODELD")]
        ModelD = 0x1f,
        [ScpiName("MODELE")]
        ModelE = 0x20,
        [ScpiName("MPR")]
        MovingPropagation = 0x21,
        [ScpiName("RAX")]
        RAx = 0x22,
        [ScpiName("RAX1")]
        RAx1 = 0x23,
        [ScpiName("RAX2")]
        RAx2 = 0x24,
        [ScpiName("RAX10T")]
        RAx10Tap = 0x25,
        /// <summary>
        /// Static here is 0x26 (38), not 0 as in FadingType.Static, although both use the token
        /// STATic. Casting between the two enums does not preserve meaning.
        /// </summary>
        [ScpiName("STATic")]
        Static = 0x26,
        [ScpiName("SUI1")]
        SUI1 = 0x27,
        [ScpiName("SUI2")]
        SUI2 = 0x28,
        [ScpiName("SUI3")]
        SUI3 = 0x29,
        [ScpiName("SUI4")]
        SUI4 = 0x2a,
        [ScpiName("SUI5")]
        SUI5 = 0x2b,
        [ScpiName("SUI6")]
        SUI6 = 0x2c,
        [ScpiName("TIX")]
        TIx = 0x2d,
        [ScpiName("TUX")]
        TUx = 0x2e,
        [ScpiName("TUX12T1")]
        TUx12Tap1 = 0x2f,
        [ScpiName("TUX12T2")]
        TUx12Tap2 = 0x30,
        [ScpiName("TUX6T1")]
        TUx6Tap1 = 0x31,
        [ScpiName("TUX6T2")]
        TUx6Tap2 = 0x32,
        [ScpiName("TUX20T")]
        TUx20Tap = 0x33,
        [ScpiName("HSTO")]
        HSTO = 0x34,
        [ScpiName("HSTT")]
        HSTT = 0x35,
        [ScpiName("ETU200")]
        ETU200 = 0x36,
        [ScpiName("AWGN")]
        AWGN = 0x37,
        /// <summary>
        /// From here values are written in decimal. DVBTP16 = 56 directly follows AWGN = 0x37 = 55,
        /// so numbering stays gapless up to 73, and a new member would take 74 to avoid reusing a
        /// number.
        /// </summary>
        [ScpiName("P16")]
        DVBTP16 = 56,
        [ScpiName("PI")]
        DVBHPI = 57,
        [ScpiName("PO")]
        DVBHPO = 58,
        [ScpiName("MTU6")]
        DVBTMobileTU6 = 59,
        [ScpiName("MSFN")]
        DVBHMobileSFN = 60,
        [ScpiName("HSTLC")]
        HSTLC = 61,
        [ScpiName("SSTR")]
        SingleStream = 62,
        [ScpiName("DSTR")]
        DualStream = 63,
        [ScpiName("SORT")]
        StaticOrthogonal = 64,
        [ScpiName("SENCAS1")]
        SensitivityCase1 = 65,
        [ScpiName("SENCAS2")]
        SensitivityCase2 = 66,
        [ScpiName("DSSCAS1")]
        DelaySpreadSensitivityCase1 = 67,
        [ScpiName("DSSCAS2")]
        DelaySpreadSensitivityCase2 = 68,
        [ScpiName("RLOS")]
        RuralLOS = 69,
        [ScpiName("UALOS")]
        UrbanApproachingLOS = 70,
        [ScpiName("CNLOS")]
        CorssingNLOS = 71,
        [ScpiName("HLOS")]
        HighwayLOS = 72,
        [ScpiName("HNLOS")]
        HighwayNLOS = 73
    }

    /// <summary>
    /// Technology selector with values 0x00 to 0x12. None sits at 0x0E rather than 0, so a
    /// default-initialized value of this type is CDMA2000, not None.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingSISOTechnology
    {
        [ScpiName("CDMA2000")]
        CDMA2000 = 0x00,
        [ScpiName("WCDMA")]
        WCDMA = 0x01,
        [ScpiName("GSMEDGE")]
        GSMEDGE = 0x02,
        [ScpiName("COST259")]
        COST259 = 0x03,
        [ScpiName("WLAN")]
        WLAN = 0x04,
        [ScpiName("XEVDO")]
        xEVDO = 0x05,
        [ScpiName("TDSCDMA")]
        TDSCDMA = 0x06,
        [ScpiName("CDMAONE")]
        cdmaOne = 0x07,
        [ScpiName("HSDPA")]
        HSDPA = 0x08,
        [ScpiName("HSUPA")]
        HSUPA = 0x09,
        [ScpiName("TETRA")]
        TETRA = 0x0A,
        /// <summary>
        /// The token for OFDM is FWIM and for OFDMA is MWIM, unlike the member names, so command
        /// text cannot be derived from member names here.
        /// </summary>
        [ScpiName("FWIM")]
        OFDM = 0x0B,
        [ScpiName("MWIM")]
        OFDMA = 0x0C,
        [ScpiName("LTE")]
        LTE = 0x0D,
        [ScpiName("NONE")]
        None = 0x0E,
        [ScpiName("DVB")]
        DVB = 0x0F,
        [ScpiName("HSPA")]
        HSPA = 0x10,
        [ScpiName("APCO")]
        APCO = 0x11,
        [ScpiName("IEEE80211P")]
        IEEE80211P = 0x12
    }

    /// <summary>
    /// Same members, tokens and values as FixedWIMAXAntennaType. They are separate types, so moving
    /// a value between them needs an explicit cast, which keeps its meaning only while both lists
    /// stay aligned.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingSISOOFDMAntennaType
    {
        [ScpiName("OMN")]
        Omni = 0x00,
        [ScpiName("TDEG")]
        Thirty = 0x01
    }

    /// <summary>
    /// Mirrors FixedWIMAXCellCoverage member for member. Ninety is 0, so a default value selects
    /// ninety.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingSISOOFDMCellCoverage
    {
        [ScpiName("NIN")]
        Ninety = 0x00,
        [ScpiName("SEV")]
        SeventyFive = 0x1,
        [ScpiName("FIF")]
        Fifty = 0x2
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FixedWIMAXAntennaType
    {
        [ScpiName("OMN")]
        Omni = 0x00,
        [ScpiName("TDEG")]
        Thirty = 0x01
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FixedWIMAXCellCoverage
    {
        [ScpiName("NIN")]
        Ninety = 0x00,
        [ScpiName("SEV")]
        SeventyFive = 0x1,
        [ScpiName("FIF")]
        Fifty = 0x2
    }

    /// <summary>
    /// SUI1 to SUI6 are numbered 0 to 5 here, while FadingSISOScenario gives the same tokens 0x27
    /// to 0x2C (39 to 44). Converting by number lands on unrelated scenarios; for example, SUI1 = 0
    /// is None in FadingSISOScenario.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FixedWIMAXScenario
    {
        [ScpiName("SUI1")]
        SUI1 = 0x00,
        [ScpiName("SUI2")]
        SUI2 = 0x01,
        [ScpiName("SUI3")]
        SUI3 = 0x02,
        [ScpiName("SUI4")]
        SUI4 = 0x03,
        [ScpiName("SUI5")]
        SUI5 = 0x04,
        [ScpiName("SUI6")]
        SUI6 = 0x05
    }

    /// <summary>
    /// Twelve scenarios numbered 0x00 to 0x0B. Each token also appears in FadingSISOScenario under
    /// another number; for example, RAX1 is 0 here and 0x23 there.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum GSMEDGEScenario
    {
        [ScpiName("RAX1")]
        RAx1 = 0x00,
        [ScpiName("RAX2")]
        RAx2 = 0x01,
        [ScpiName("HTX12T1")]
        HTx12Tap1 = 0x02,
        [ScpiName("HTX12T2")]
        HTx12Tap2 = 0x03,
        [ScpiName("HTX6T1")]
        HTx6Tap1 = 0x04,
        [ScpiName("HTX6T2")]
        HTx6Tap2 = 0x05,
        [ScpiName("TUX12T1")]
        TUx12Tap1 = 0x06,
        [ScpiName("TUX12T2")]
        TUx12Tap2 = 0x07,
        [ScpiName("TUX6T1")]
        TUx6Tap1 = 0x08,
        [ScpiName("TUX6T2")]
        TUx6Tap2 = 0x09,
        [ScpiName("EQX")]
        EQx = 0x0A,
        [ScpiName("TIX")]
        TIx = 0x0B
    }

    /// <summary>
    /// Values 0 to 15 with no gaps, switching from hex to decimal at 10. Only the members from HSTO
    /// on carry a GuiName, so label lookups must handle the first ten having none.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum HSPAScenario
    {
        [ScpiName("CAS1")]
        Case1 = 0x00,
        [ScpiName("CAS2")]
        Case2 = 0x01,
        [ScpiName("CAS3")]
        Case3 = 0x02,
        [ScpiName("CAS4")]
        Case4 = 0x03,
        [ScpiName("CAS5")]
        Case5 = 0x04,
        [ScpiName("CAS6")]
        Case6 = 0x05,
        [ScpiName("CAS8")]
        Case8 = 0x06,
        [ScpiName("IPA")]
        ITUPedestrianA = 0x07,
        [ScpiName("IPB")]
        ITUPedestrianB = 0x08,
        [ScpiName("IVA")]
        ITUVehicularA = 0x09,
        [ScpiName("HSTO")]
        [GuiName("High Speed Train Open Space")]
        HSTO = 10,
        [ScpiName("HSTT")]
        [GuiName("High Speed Train Tunnel")]
        HSTT = 11,
        [ScpiName("HSTLC")]
        [GuiName("High Speed Train Leaky Cable")]
        HSTLC = 12,
        [ScpiName("SSTR")]
        [GuiName("Single Stream")]
        SingleStream = 13,
        [ScpiName("DSTR")]
        [GuiName("Dual Stream")]
        DualStream = 14,
        [ScpiName("SORT")]
        [GuiName("Static Orthogonal")]
        StaticOrthogonal = 15,
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum LTESpeed
    {
        [ScpiName("LOW")]
        [GuiName("Low Speed")]
        Low = 0,
        [ScpiName("MID")]
        [GuiName("Middle")]
        Middle = 1,
    }

    /// <summary>
    /// MEDium follows the SCPI short-form pattern, accepting MED or MEDIUM. LOW and HIGH are all
    /// uppercase and so have a single form.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum LTEDoppler
    {
        [ScpiName("LOW")]
        [GuiName("Low")]
        Low = 0,
        [ScpiName("MEDium")]
        [GuiName("Medium")]
        Medium = 1,
        [ScpiName("HIGH")]
        [GuiName("High")]
        High = 2,
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum LTEASAoASpread
    {
        [ScpiName("NARRow")]
        [GuiName("Narrow")]
        Narrow = 0,
        [ScpiName("WIDE")]
        [GuiName("Wide")]
        Wide = 1,
    }


    /// <summary>
    /// No member has an explicit value, so they number 0 (EPA) through 14 (TwoDUniform) by
    /// position. Inserting or reordering members changes the number of every later one, which
    /// matters wherever the number rather than the token is kept.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum LTEScenarios
    {
        [ScpiName("EPA")]
        [GuiName("Extended Pedestrian A")]
        EPA,
        [ScpiName("ETU")]
        [GuiName("Extended Typical Urban")]
        ETU,
        [ScpiName("EVA")]
        [GuiName("Extended Vehicular A")]
        EVA,
        [ScpiName("HSTO")]
        [GuiName("High Speed Train Open Space")]
        HSTO,
        [ScpiName("HSTT")]
        [GuiName("High Speed Train Tunnel")]
        HSTT,
        [ScpiName("HSTLC")]
        [GuiName("High Speed Train Leaky Cable")]
        HSTLC,
        [ScpiName("MPETU")]
        [GuiName("Moving Propagation ETU 200")]
        MPETU,
        [ScpiName("MPAWGN")]
        [GuiName("Moving Propagation AWGN Only")]
        MPAWGN,
        [ScpiName("SMICro")]
        [GuiName("SCME Urban Micro-Cell")]
        SCMEMicro,
        [ScpiName("SMACro")]
        [GuiName("SCME Urban Macro-Cell")]
        SCMEMacro,
        [ScpiName("MSMIcro")]
        [GuiName("Modified SCME Urban Micro-Cell")]
        ModifiedSCMEMicro,
        [ScpiName("MWINner")]
        [GuiName("Modified WINNER II")]
        ModifiedWINNER,
        [ScpiName("SCEPa")]
        [GuiName("Single Cluster EPA")]
        SingleClusterEPA,
        [ScpiName("SCSCme")]
        [GuiName("Single Cluster SCME")]
        SingleClusterSCME,
        [ScpiName("TDUNiform")]
        [GuiName("2D Uniform")]
        TwoDUniform
    }


    /// <summary>
    /// Three scenarios numbered 0 to 2; VAHSpeed has the short form VAHS. These numbers do not
    /// match the ITU entries in FadingSISOScenario (0x1A and 0x1B).
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum MobileWiMaxScenarios
    {
        [ScpiName("PEDB")]
        [GuiName("ITU Pedestrian B")]
        ITUPedestrianB = 0x00,
        [ScpiName("VA")]
        [GuiName("ITU Vehicular A")]
        ITUVehicularA = 0x01,
        [ScpiName("VAHSpeed")]
        [GuiName("ITU Vehicular A High Speed")]
        ITUVehicularAHighSpeed = 0x02
    }

    /// <summary>
    /// Members Wh1 to Wh4 carry the labels and tokens W1 to W4 but values 0 to 3. The value is one
    /// less than the number in the label; for example, W3 is 2.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum HspaPrecodingMatrix
    {
        [GuiName("W1")]
        [ScpiName("W1")]
        Wh1 = 0,
        [ScpiName("W2")]
        [GuiName("W2")]
        Wh2 = 1,
        [GuiName("W3")]
        [ScpiName("W3")]
        Wh3 = 2,
        [GuiName("W4")]
        [ScpiName("W4")]
        Wh4 = 3
    }

    /// <summary>
    /// The single member None has value 0 and no ScpiName or GuiName, so an attribute lookup on it
    /// finds nothing.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum OtaChannelMapping
    {
        None
    }
    
    /// <summary>
    /// CUSTom is also the token of PathConfigSource.Custom and an alias in FadingType. Tokens are
    /// unique only within one enum, so parsing a token requires knowing the target type.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum MultiprobeConstellation
    {
        [ScpiName("AUTO")]
        [GuiName("Automatic Single Cluster")]
        Automatic = 0,
        [ScpiName("CIRCle")]
        [GuiName("Full Circle")]
        FullCircle = 1,
        [ScpiName("CUSTom")]
        [GuiName("Custom")]
        Custom = 2
    }

    /// <summary>
    /// The member Double is labeled Dual Polarization and sent as DUAL, so its name does not match
    /// its token.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum MultiprobePolarization
    {
        [ScpiName("SINGle")]
        [GuiName("Single Polarization")]
        Single = 0,
        [ScpiName("DUAL")]
        [GuiName("Dual Polarization")]
        Double = 1
    }

    /// <summary>
    /// Values are implicit: Standard is 0 and therefore the default, and Custom is 1.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum PathConfigSource
    {
        [ScpiName("STANdard")]
        [GuiName("From Standard")]
        Standard,
        [ScpiName("CUSTom")]
        [GuiName("Custom")]
        Custom
    }

}

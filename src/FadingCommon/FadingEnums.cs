/*
 * Enumerations for fading-channel settings. Most values carry attributes that pair them with a
 * SCPI keyword and, on many values, a display label. FadingNodeConfig is the only enum with no
 * such attributes.
 */
using Agilent.Cdf.Api.UI;
using Agilent.WelvoTix.Platform.Common;
using System.Reflection;

namespace Agilent.WelvoTix.Apps.Fading.Common
{
    [Obfuscation(Exclude = true)]
    public enum FadingSISOChannelMode
    {
        /// <summary>
        /// By SCPI convention the uppercase letters form the short keyword, so THRough abbreviates
        /// to THR. This value also carries the alternate keyword DISable.
        /// </summary>
        [ScpiName( "THRough" ), GuiName( "Pass Through" ), ScpiNameAlias( "DISable" )]
        PassThru = 0,               
        [ScpiName( "ON" ), GuiName( "On" ), ScpiNameAlias( "ENABle" )]
        Normal,                 
        [ScpiName( "OFF" ), GuiName( "Off" )]
        Off,                    
    }

    [Obfuscation(Exclude = true)]
    public enum FadingPathDelayType
    {
        [ScpiName( "FIX" ), GuiName( "Fixed" )]
        Fixed,
        [ScpiName( "MOV" ), GuiName( "Moving" )]
        Moving,
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingMIMOTechnology
    {
        /// <summary>
        /// As the first member, None is 0 and the enum's default, and it uses the keyword DEFault.
        /// </summary>
        [ScpiName( "DEFault" ), GuiName( "Default" )]
        None,
        [ScpiName( "MWIM" ), GuiName( "Mobile WiMax" )]
        MobileWiMax,
        [ScpiName( "LTE" ), GuiName( "LTE" )]
        LTE,
        [ScpiName( "DVB" ), GuiName( "DVB" )]
        DVB,
        /// <summary>
        /// From CDMA2000 to the end, values have a SCPI keyword but no display label.
        /// </summary>
        [ScpiName( "CDMA2000" )]
        CDMA2000,
        [ScpiName( "WCDMA" )]
        WCDMA,
        [ScpiName( "GSMEDGE" )]
        GSMEDGE,
        [ScpiName( "COST259" )]
        COST259,
        [ScpiName( "WLAN" )]
        WLAN,
        [ScpiName( "XEVDO" )]
        xEVDO,
        [ScpiName( "TDSCDMA" )]
        TDSCDMA,
        [ScpiName( "CDMAONE" )]
        cdmaOne,
        [ScpiName( "HSPA" )]
        HSPA,
        [ScpiName( "TETRA" )]
        TETRA,
        [ScpiName( "FWIM" )]
        FixedWIMAX,
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingPowerAzimuthSpectrum
    {
        [ScpiName( "LAPLacian" ), GuiName( "Laplacian" )]
        Laplacian,
        [ScpiName( "GAUSsian" ), GuiName( "Gaussian" )]
        Gaussian,
        [ScpiName( "UNIForm" ), GuiName( "Uniform" )]
        Uniform,
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingSISOLinkDirection
    {
        [ScpiName( "BASE" )]
        BaseStation,
        [ScpiName( "MOBile" )]
        MobileStation,
        /// <summary>
        /// Here None comes last with value 2, so the default of this enum is BaseStation.
        /// </summary>
        [ScpiName( "NONE" )]
        None,
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum FadingSISODVBSFNEchoType
    {
        [ScpiName( "WLECho" )]
        WeakLong,
        [ScpiName( "SLECho" )]
        StrongLong,
        [ScpiName( "SSECho" )]
        StrongShort,
    }

    /// <summary>
    /// The members take implicit values 0 through 3.
    /// </summary>
    public enum FadingNodeConfig
    {
        SISO_x1,        
        SISO_x2,        
        MIMO_2x1,       
        MIMO_1x2,       
    }
}

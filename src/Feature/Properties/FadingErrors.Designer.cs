namespace Agilent.WelvoTix.Apps.Fading.Feature.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class FadingErrors {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        internal class ResourceNames {
            
            internal const string AntennaCoordinateOutOfRangeError = "AntennaCoordinateOutOfRangeError";
            
            internal const string AntennaSetupDisabledError = "AntennaSetupDisabledError";
            
            internal const string AntennaSetupReadOnlyError = "AntennaSetupReadOnlyError";
            
            internal const string BeamformingCorrelationDiabledError = "BeamformingCorrelationDiabledError";
            
            internal const string CarrierFrequencyLockedError = "CarrierFrequencyLockedError";
            
            internal const string ChannelDisabledError = "ChannelDisabledError";
            
            internal const string ChannelLevelCommandDisabledError = "ChannelLevelCommandDisabledError";
            
            internal const string CorrelationCoefficentDisabledError = "CorrelationCoefficentDisabledError";
            
            internal const string CorrelationHMLDisabledError = "CorrelationHMLDisabledError";
            
            internal const string CorrelationMatrixDisabledError = "CorrelationMatrixDisabledError";
            
            internal const string CorrelationTypeDisabledError = "CorrelationTypeDisabledError";
            
            internal const string DownlinkDirectionError = "DownlinkDirectionError";
            
            internal const string DynamicFadingDownloadError = "DynamicFadingDownloadError";
            
            internal const string FadingDisabledError = "FadingDisabledError";
            
            internal const string ModifyFadingDisabledSettingError = "ModifyFadingDisabledSettingError";
            
            internal const string ModifyFadingNonRuntimeSettingError = "ModifyFadingNonRuntimeSettingError";
            
            internal const string ModifyFadingReadOnlySettingError = "ModifyFadingReadOnlySettingError";
            
            internal const string NonMultipathError = "NonMultipathError";
            
            internal const string NonMultipathMPError = "NonMultipathMPError";
            
            internal const string PASLimitedError = "PASLimitedError";
            
            internal const string PathConfigDisabledError = "PathConfigDisabledError";
            
            internal const string PathDelayFixedError = "PathDelayFixedError";
            
            internal const string PathDelayMovingError = "PathDelayMovingError";
            
            internal const string PathDisabledError = "PathDisabledError";
            
            internal const string PathLevelCommandDisabledError = "PathLevelCommandDisabledError";
            
            internal const string PathMinMaxDelayBackwardsError = "PathMinMaxDelayBackwardsError";
            
            internal const string PathMinMaxDelayOutOfRangeError = "PathMinMaxDelayOutOfRangeError";
            
            internal const string SpectralShapeSetupDisabled = "SpectralShapeSetupDisabled";
            
            internal const string UpdateCarrierFrequencyError = "UpdateCarrierFrequencyError";
            
            internal const string UplinkDirectionError = "UplinkDirectionError";
            
            public ResourceNames() {
            }
        }
        
        internal FadingErrors() {
        }
        
        internal static object InternalSyncObject {
            get {
                if ((object.ReferenceEquals(_internalSyncObject, null))) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((object.ReferenceEquals(_resourceManager, null))) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.WelvoTix.Apps.Fading.Feature.Properties.FadingErrors", typeof(FadingErrors).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        internal static string AntennaCoordinateOutOfRangeError {
            get {
                return ResourceManager.GetString("AntennaCoordinateOutOfRangeError", _resourceCulture);
            }
        }

        internal static string AntennaSetupDisabledError {
            get {
                return ResourceManager.GetString("AntennaSetupDisabledError", _resourceCulture);
            }
        }

        internal static string AntennaSetupReadOnlyError {
            get {
                return ResourceManager.GetString("AntennaSetupReadOnlyError", _resourceCulture);
            }
        }

        internal static string BeamformingCorrelationDiabledError {
            get {
                return ResourceManager.GetString("BeamformingCorrelationDiabledError", _resourceCulture);
            }
        }

        internal static string CarrierFrequencyLockedError {
            get {
                return ResourceManager.GetString("CarrierFrequencyLockedError", _resourceCulture);
            }
        }

        internal static string ChannelDisabledError {
            get {
                return ResourceManager.GetString("ChannelDisabledError", _resourceCulture);
            }
        }

        internal static string ChannelLevelCommandDisabledError {
            get {
                return ResourceManager.GetString("ChannelLevelCommandDisabledError", _resourceCulture);
            }
        }

        internal static string CorrelationCoefficentDisabledError {
            get {
                return ResourceManager.GetString("CorrelationCoefficentDisabledError", _resourceCulture);
            }
        }

        internal static string CorrelationHMLDisabledError {
            get {
                return ResourceManager.GetString("CorrelationHMLDisabledError", _resourceCulture);
            }
        }

        internal static string CorrelationMatrixDisabledError {
            get {
                return ResourceManager.GetString("CorrelationMatrixDisabledError", _resourceCulture);
            }
        }

        internal static string CorrelationTypeDisabledError {
            get {
                return ResourceManager.GetString("CorrelationTypeDisabledError", _resourceCulture);
            }
        }

        internal static string DownlinkDirectionError {
            get {
                return ResourceManager.GetString("DownlinkDirectionError", _resourceCulture);
            }
        }

        internal static string DynamicFadingDownloadError {
            get {
                return ResourceManager.GetString("DynamicFadingDownloadError", _resourceCulture);
            }
        }

        internal static string FadingDisabledError {
            get {
                return ResourceManager.GetString("FadingDisabledError", _resourceCulture);
            }
        }

        internal static string ModifyFadingDisabledSettingError {
            get {
                return ResourceManager.GetString("ModifyFadingDisabledSettingError", _resourceCulture);
            }
        }

        internal static string ModifyFadingNonRuntimeSettingError {
            get {
                return ResourceManager.GetString("ModifyFadingNonRuntimeSettingError", _resourceCulture);
            }
        }

        internal static string ModifyFadingReadOnlySettingError {
            get {
                return ResourceManager.GetString("ModifyFadingReadOnlySettingError", _resourceCulture);
            }
        }

        internal static string NonMultipathError {
            get {
                return ResourceManager.GetString("NonMultipathError", _resourceCulture);
            }
        }

        internal static string NonMultipathMPError {
            get {
                return ResourceManager.GetString("NonMultipathMPError", _resourceCulture);
            }
        }

        internal static string PASLimitedError {
            get {
                return ResourceManager.GetString("PASLimitedError", _resourceCulture);
            }
        }

        internal static string PathConfigDisabledError {
            get {
                return ResourceManager.GetString("PathConfigDisabledError", _resourceCulture);
            }
        }

        internal static string PathDelayFixedError {
            get {
                return ResourceManager.GetString("PathDelayFixedError", _resourceCulture);
            }
        }

        internal static string PathDelayMovingError {
            get {
                return ResourceManager.GetString("PathDelayMovingError", _resourceCulture);
            }
        }

        internal static string PathDisabledError {
            get {
                return ResourceManager.GetString("PathDisabledError", _resourceCulture);
            }
        }

        internal static string PathLevelCommandDisabledError {
            get {
                return ResourceManager.GetString("PathLevelCommandDisabledError", _resourceCulture);
            }
        }

        internal static string PathMinMaxDelayBackwardsError {
            get {
                return ResourceManager.GetString("PathMinMaxDelayBackwardsError", _resourceCulture);
            }
        }

        internal static string PathMinMaxDelayOutOfRangeError {
            get {
                return ResourceManager.GetString("PathMinMaxDelayOutOfRangeError", _resourceCulture);
            }
        }

        internal static string SpectralShapeSetupDisabled {
            get {
                return ResourceManager.GetString("SpectralShapeSetupDisabled", _resourceCulture);
            }
        }

        internal static string UpdateCarrierFrequencyError {
            get {
                return ResourceManager.GetString("UpdateCarrierFrequencyError", _resourceCulture);
            }
        }

        internal static string UplinkDirectionError {
            get {
                return ResourceManager.GetString("UplinkDirectionError", _resourceCulture);
            }
        }
    }
}

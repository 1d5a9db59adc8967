namespace Agilent.WelvoTix.Apps.Fading.Feature.Properties {


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class FadingCustomErrors {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        internal class ResourceNames {
            
            internal const string AntennaPatternTypeError = "AntennaPatternTypeError";
            
            internal const string CalculateCorrelationError = "CalculateCorrelationError";
            
            internal const string CalculateCorrelationFailed = "CalculateCorrelationFailed";
            
            internal const string CholeskyError = "CholeskyError";
            
            internal const string HighSeedResetError = "HighSeedResetError";
            
            internal const string InvalidDynamicFadingError = "InvalidDynamicFadingError";
            
            internal const string JakesNotAllowedError = "JakesNotAllowedError";
            
            internal const string LowSeedResetError = "LowSeedResetError";
            
            internal const string MiddleSeedResetError = "MiddleSeedResetError";
            
            internal const string ModelNotLicensedError = "ModelNotLicensedError";
            
            internal const string PathMinMaxDelayBackwardsError = "PathMinMaxDelayBackwardsError";
            
            internal const string PathMinMaxDelayOutOfRangeError = "PathMinMaxDelayOutOfRangeError";

            internal const string PowerCalibrationRequired = "PowerCalibrationRequired";
            
            internal const string SeedNotValidError = "SeedNotValidError";

            public ResourceNames() {
            }
        }
        
        internal FadingCustomErrors() {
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
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.WelvoTix.Apps.Fading.Feature.Properties.FadingCustomErrors", typeof(FadingCustomErrors).Assembly);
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
        
        internal static string AntennaPatternTypeError {
            get {
                return ResourceManager.GetString("AntennaPatternTypeError", _resourceCulture);
            }
        }
        
        internal static string CalculateCorrelationError {
            get {
                return ResourceManager.GetString("CalculateCorrelationError", _resourceCulture);
            }
        }
        
        internal static string CalculateCorrelationFailed {
            get {
                return ResourceManager.GetString("CalculateCorrelationFailed", _resourceCulture);
            }
        }
        
        internal static string CholeskyError {
            get {
                return ResourceManager.GetString("CholeskyError", _resourceCulture);
            }
        }
        
        internal static string HighSeedResetError {
            get {
                return ResourceManager.GetString("HighSeedResetError", _resourceCulture);
            }
        }
        
        internal static string InvalidDynamicFadingError {
            get {
                return ResourceManager.GetString("InvalidDynamicFadingError", _resourceCulture);
            }
        }
        
        internal static string JakesNotAllowedError {
            get {
                return ResourceManager.GetString("JakesNotAllowedError", _resourceCulture);
            }
        }
        
        internal static string LowSeedResetError {
            get {
                return ResourceManager.GetString("LowSeedResetError", _resourceCulture);
            }
        }
        
        internal static string MiddleSeedResetError {
            get {
                return ResourceManager.GetString("MiddleSeedResetError", _resourceCulture);
            }
        }
        
        internal static string ModelNotLicensedError {
            get {
                return ResourceManager.GetString("ModelNotLicensedError", _resourceCulture);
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
        
        internal static string PowerCalibrationRequired {
            get {
                return ResourceManager.GetString("PowerCalibrationRequired", _resourceCulture);
            }
        }
        
        internal static string SeedNotValidError {
            get {
                return ResourceManager.GetString("SeedNotValidError", _resourceCulture);
            }
        }
        
        internal static string ModelNotLicensedErrorFormat(object arg0) {
            return string.Format(_resourceCulture, ModelNotLicensedError, arg0);
        }
        
        internal static string PathMinMaxDelayOutOfRangeErrorFormat(object arg0) {
            return string.Format(_resourceCulture, PathMinMaxDelayOutOfRangeError, arg0);
        }
    }
}

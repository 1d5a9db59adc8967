namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    using System;

    /// <summary>
    /// The ids under which the feature reports its errors, warnings and information to the platform's message
    /// publisher: each has a status number (its enum value) and the name shown with the message.
    /// </summary>
    internal sealed class CommonErrorIds
    {
        private enum Id
        {
            ModifyFadingSettingError = 1,
            LoadFadingSettingError,
            SaveFadingSettingError,
            RecallFadingSettingError,
            ApplyFadingModelError,
            Warning,
            Information,
        }

        public static readonly CommonErrorIds ModifyFadingSettingErrorId = new CommonErrorIds(Id.ModifyFadingSettingError, "Modify Fading Setting");
        public static readonly CommonErrorIds LoadFadingSettingErrorId = new CommonErrorIds(Id.LoadFadingSettingError, "Load Fading Settings");
        public static readonly CommonErrorIds SaveFadingSettingErrorId = new CommonErrorIds(Id.SaveFadingSettingError, "Save Fading Settings");
        public static readonly CommonErrorIds RecallFadingSettingErrorId = new CommonErrorIds(Id.RecallFadingSettingError, "Recall Fading Settings");
        public static readonly CommonErrorIds ApplyFadingModelErrorId = new CommonErrorIds(Id.ApplyFadingModelError, "Apply Fading Model");
        public static readonly CommonErrorIds WarningId = new CommonErrorIds(Id.Warning, "Fading Warning");
        public static readonly CommonErrorIds InformationId = new CommonErrorIds(Id.Information, "Fading Information");

        private CommonErrorIds(Id id, string name)
        {
            ErrorEnum = id;
            ErrorName = name;
        }

        public Enum ErrorEnum { get; private set; }

        public string ErrorName { get; private set; }
    }
}
